/*
 * Covers the main menu, character creation, month-end saving and continuing, the exit menu with
 * its achievements and quitting, background music, name and property rules, and which types the
 * save reader accepts. Facts that continue a game call Scene.Load and Engine.Run again on the same
 * data folder, which rebuilds the scene and keeps the save written earlier.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Three clicks through the tutorial panel, needed before the manner panel can be answered.
    /// </summary>
    static readonly string[] Tutorial = { "JiaochenRootActive.OnClick", "JiaochenRootActive.OnClick", "JiaochenRootActive.OnClick" };

    [Fact]
    public void MainMenuBlinksAndStopsWhenLeft()
    {
        MainMenuRootActive menu = Get<MainMenuRootActive>();
        Assert.Same(menu.sprite_on, menu.start_image.sprite);

        Do("StartButtonRootActive.buttons[0].button");

        // The sprite changes from on to off once the start button is pressed, and the game counts
        // as started.
        Assert.Same(menu.sprite_off, menu.start_image.sprite);
        Assert.True(Get<GameManager>().isGameing);
    }

    [Fact]
    public void NewGameShowsTheOpeningThenMakesTheCharacter()
    {
        Scene.Do("StartButtonRootActive.buttons[0].button", 0.5f);
        Assert.Equal("又是一年九月。", Get<StartShowRootActive>().text.text);

        // One ChangeSex switches the default sex to girl, as checked below.
        Do("wait 3", "SexMadeRootActive.ChangeSex");
        // The first two lines (the start button and the wait) have already been run above.
        Do(NewGameLines.Skip(2).ToArray());
        Do(Tutorial);
        // Manner options 0 and 2 are picked before Ensure, and the player ends with dimoni.
        Do("MannerRootActive.OnClick 0", "MannerRootActive.OnClick 2", "MannerRootActive.Ensure");

        Assert.Equal("四年时光，如何度过，由你决定。", Get<StartShowRootActive>().text.text);
        Assert.Equal(SexEnum.girl, Player.sex);
        Assert.Equal("游戏", Player.gift);
        Assert.Equal("星海大学", Player.school_name);
        Assert.Equal((int)ManerEnum.dimoni, Player.class_manner);
        OnePlanData plan = new OnePlanData(PlanEnum.all, "编程", 0, 0, 0, 0) { efficiency = 1 };
        MathHelper.AbilityCalc(World, plan);
        // AbilityCalc overwrites the efficiency of 1 with 90 for this player's 编程 plan.
        Assert.Equal(90, plan.efficiency);
        Assert.Equal("小明", Get<UpRootActive>().person_name.text);
    }

    [Fact]
    public void MonthChangeSavesAndContinueBringsTheGameBack()
    {
        NewGame();
        Do(Tutorial);
        Do("MannerRootActive.OnClick 1", "MannerRootActive.Ensure", "ToPlanScene.OnClick", "PlanRootActive.AddPlan",
            "PlanChangeRootActive.OnClick 0", "PlanChangeRootActive.Add", "PlanRootActive.Close");
        // An experience and a post are added by hand so the reload can show that both lists
        // survive the save.
        Player.experienceDatas.Add(new ExperienceData("入学", 1));
        Player.postDatas.Add(new PostData { companyName = "星火科技" });
        // Moving to the next month writes the file "save" into this test's data folder.
        Do("TimeRootActive.ChangeTime");
        Assert.True(File.Exists(dataFolder + "save"));
        Do("EventCardRoot.Show");

        // A later run with the same data folder.
        Scene.Load();
        Engine.Run(1);
        Do("StartButtonRootActive.buttons[1].button");

        Assert.True(Get<GameManager>().isGameing);
        Assert.Equal("小明", Player.name);
        // The loaded world is at month 10, the month in which it was saved.
        Assert.Equal(10, World.dateData.mouth);
        Assert.Equal("专业学习", Player.planData.onePlanDatas.Single().name);
        Assert.Equal("入学", Player.experienceDatas.Single().detail);
        Assert.Equal("星火科技", Player.postDatas.Single().companyName);
        Assert.Contains(World.messageDatas, m => m.source == "导员");
        Assert.Equal("小明", Get<UpRootActive>().person_name.text);
        Assert.Equal("10月", Get<SceneCalendarActive>().text.text);
        // Cards drawn now are logged in the loaded world, not in the first game's.
        int logged = World.event_ids.Count;
        Do("EventCardRoot.Show");
        Assert.True(World.event_ids.Count > logged);
    }

    [Fact]
    public void AfterContinueThePlanPickerLeavesOutTheHeldPlans()
    {
        NewGame();
        Do("ToPlanScene.OnClick", "PlanRootActive.AddPlan", "PlanChangeRootActive.OnClick 0", "PlanChangeRootActive.Add", "PlanRootActive.Close", "TimeRootActive.ChangeTime");
        Scene.Load();
        Engine.Run(1);
        Do("StartButtonRootActive.buttons[1].button", "ToPlanScene.OnClick", "PlanRootActive.AddPlan");
        string[] offered = Get<PlanChangeRootActive>().planSingleActives.Where(p => p.gameObject.activeSelf).Select(p => p.nameText.text).ToArray();
        // 专业学习, held before saving, is missing from the seven plans the picker offers on a new
        // game.
        Assert.Equal(new[] { "英语学习", "游戏", "绘画", "编程", "音乐", "做视频" }, offered);
    }

    [Fact]
    public void ExitMenuFromTheMenuAndDuringAGame()
    {
        ExitRoot exit = Get<ExitRoot>();
        AchieveRootActive achieve = Get<AchieveRootActive>();
        Do("ExitRoot.Show", "ExitRoot.ToAchieve");
        Assert.True(exit.root.activeSelf && exit.mask.activeSelf && achieve.root.activeSelf);
        // Before any game, the first achievement's image is hidden; after NewGame it shows and the
        // second still does not.
        Assert.False(achieve.achieveSingleActives[0].image.activeSelf);
        Do("AchieveRootActive.Close", "ExitRoot.Close");
        Assert.False(exit.root.activeSelf || achieve.root.activeSelf);

        NewGame();
        Do("ExitRoot.Show", "ExitRoot.ToAchieve");
        Assert.True(achieve.achieveSingleActives[0].image.activeSelf);
        Assert.False(achieve.achieveSingleActives[1].image.activeSelf);
        // Closing panels that are not open does nothing harmful, and the sequence goes on to
        // ToZanShang.
        Do("AchieveRootActive.Close", "ExitRoot.CloseZanShang", "ExitRoot.CloseGuanyu", "ExitRoot.ToZanShang");
        Assert.True(exit.zanshang_root.activeSelf);
        Do("ExitRoot.CloseZanShang", "ExitRoot.ToAbout");
        Assert.True(exit.guanyu_root.activeSelf && !exit.zanshang_root.activeSelf);
        Do("ExitRoot.CloseGuanyu", "ExitRoot.Leave");
        // Leave during a game ends it and hides both the exit root and the game scene.
        Assert.False(Get<GameManager>().isGameing || exit.root.activeSelf || exit.gamescene_root.activeSelf);

        // Back on the menu, a second game starts with its opening and its own world.
        CharacterMadeRootActive maker = Get<CharacterMadeRootActive>();
        Scene.Do("StartButtonRootActive.buttons[0].button", 0.5f);
        // The character maker stays hidden during the opening and appears after the 3 s wait.
        Assert.False(maker.background.activeSelf);
        Do("wait 3");
        Assert.True(maker.background.activeSelf);
        Do(NewGameLines.Skip(2).Select(l => l.Replace("小明", "小红")).ToArray());
        Assert.Equal("小红", Get<UpRootActive>().person_name.text);
        // The second world gets its own people list, with 导员's curChat at 11.
        Assert.Equal(11, World.personDatas.Single(p => p.identity == "导员").curChat);

        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        // The first Leave quits the second game, and the second Leave quits the application and
        // raises Application.quitting; the handler is removed afterwards.
        Do("ExitRoot.Leave", "ExitRoot.Leave");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void MusicCyclesAndTheButtonTurnsItOffAndOn()
    {
        AudioManager audio = Get<AudioManager>();
        // Each ChangeBack moves along a cycle: piano_2, then silence, then piano_1.
        Do("AudioManager.ChangeBack");
        Assert.True(audio.back_audioSource.isPlaying && audio.back_audioSource.clip == audio.piano_2);
        Do("AudioManager.ChangeBack");
        Assert.False(audio.back_audioSource.isPlaying);
        Do("AudioManager.ChangeBack");
        Assert.True(audio.back_audioSource.isPlaying && audio.back_audioSource.clip == audio.piano_1);

        MusicButtonActive button = Get<MusicButtonActive>();
        // Two clicks leave the music off and show image_g; a third click plays piano_1 again and
        // shows image_k.
        Do("MusicButtonActive.OnClick", "MusicButtonActive.OnClick");
        Assert.False(audio.back_audioSource.isPlaying);
        Assert.Same(button.image_g, button.GetComponent<UnityEngine.UI.Image>().sprite);
        Do("MusicButtonActive.OnClick");
        Assert.True(audio.back_audioSource.isPlaying && audio.back_audioSource.clip == audio.piano_1);
        Assert.Same(button.image_k, button.GetComponent<UnityEngine.UI.Image>().sprite);
    }

    [Fact]
    public void NameMustHaveOneToFourCharacters()
    {
        Do("StartButtonRootActive.buttons[0].button", "wait 1", "SexMadeRootActive.EnsureSex");
        NameMadeRootAcitve name = Get<NameMadeRootAcitve>();

        // An empty name shows red_text and sets no name.
        Do("NameMadeRootAcitve.nameInput", "NameMadeRootAcitve.EnSureName");
        Assert.True(name.red_text.activeSelf);
        Assert.Null(Player.name);
        // A five-character name is rejected too, and the property panel still shows "0".
        Do("NameMadeRootAcitve.nameInput 欧阳小明明", "NameMadeRootAcitve.EnSureName");
        Assert.Null(Player.name);
        Assert.Equal("0", Get<PropertyMadeRootActive>().property_texts[0].text);

        // Four characters are accepted, and the property panel then shows the rolled values.
        Do("NameMadeRootAcitve.nameInput 欧阳小明", "NameMadeRootAcitve.EnSureName");
        Assert.Equal("欧阳小明", Player.name);
        Assert.Equal("意志力：" + Player.willpower, Get<PropertyMadeRootActive>().property_texts[0].text);
    }

    [Fact]
    public void PropertyPointsAndGift()
    {
        PlayerInfo rolled = new PlayerInfo { abilityData = new AbilityData() };
        // 500 rolls of PropertyGen must keep every value inside its range, both ends included.
        for (int i = 0; i < 500; i++)
        {
            CharacterManager.PropertyGen(rolled);
            Assert.InRange(rolled.willpower, 40, 89);
            Assert.InRange(rolled.looks, 10, 99);
            Assert.InRange(rolled.speech, 10, 99);
            Assert.InRange(rolled.abilityData.probase, 30, 69);
        }

        Do("StartButtonRootActive.buttons[0].button", "wait 1", "SexMadeRootActive.EnsureSex",
            "NameMadeRootAcitve.nameInput 小明", "NameMadeRootAcitve.EnSureName");
        PropertyMadeRootActive panel = Get<PropertyMadeRootActive>();
        Assert.Equal(new[] { "意志力：" + Player.willpower, "魅力：" + Player.looks, "演讲：" + Player.speech, "专业基础：" + Player.abilityData.probase },
            panel.property_texts.Take(4).Select(t => t.text));

        // ChangeGift 0 shows 编程 and ChangeGift 1 shows 普通; after ChangeGift 5 and Ensure the gift
        // is still 普通.
        Do("PropertyMadeRootActive.ChangeGift 0");
        Assert.Equal("编程", panel.gift_text.text);
        Do("PropertyMadeRootActive.ChangeGift 1");
        Assert.Equal("普通", panel.gift_text.text);
        Do("PropertyMadeRootActive.ChangeGift 5", "PropertyMadeRootActive.Ensure");
        Assert.Equal("普通", Player.gift);
        // Ensure copies looks into statusData.
        Assert.Equal(Player.looks, Player.statusData.looks);
    }

    [Serializable]
    public class Foreign { public int value; }

    [Fact]
    public void SaveReadsOnlyTheGamesOwnTypes()
    {
        // A list of int round-trips, while Foreign, a list of Foreign and a Hashtable each throw
        // SerializationException on reading.
        Assert.Equal(new List<int> { 3 }, SerializeHelper.DeSerialize(SerializeHelper.Serialize(new List<int> { 3 })));
        Assert.Throws<SerializationException>(() => SerializeHelper.DeSerialize(SerializeHelper.Serialize(new Foreign())));
        Assert.Throws<SerializationException>(() => SerializeHelper.DeSerialize(SerializeHelper.Serialize(new List<Foreign> { new Foreign() })));
        Assert.Throws<SerializationException>(() => SerializeHelper.DeSerialize(SerializeHelper.Serialize(new System.Collections.Hashtable())));

        // A save file that holds a Foreign makes LoadSaveData throw in the same way.
        File.WriteAllBytes(dataFolder + "save", SerializeHelper.Serialize(new Foreign()));
        Assert.Throws<SerializationException>(() => SourceManager.LoadSaveData());
    }

    [Fact]
    public void ContinueWithNoSaveLeavesThingsAsTheyAre()
    {
        GameManager manager = Get<GameManager>();
        Do("StartButtonRootActive.buttons[1].button");
        // With no save, Continue starts nothing: worldData stays null and the name text keeps its
        // "0".
        Assert.False(manager.isGameing);
        Assert.Null(manager.worldData);
        Assert.Equal("0", Get<UpRootActive>().person_name.text);

        NewGame();
        WorldData world = World;
        SaveData save = manager.saveData;
        Do("StartButtonRootActive.buttons[1].button");
        Assert.True(manager.isGameing);
        // During a game, Continue keeps the same world and saveData instances.
        Assert.Same(world, World);
        Assert.Same(save, manager.saveData);
        Assert.Equal("小明", Get<UpRootActive>().person_name.text);
    }
}
