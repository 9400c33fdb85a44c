using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new scene, made by the Host's Scene rule, with its own empty data folder.
/// </summary>
public abstract class Game
{
    protected readonly string dataFolder;

    /// <summary>The README's session: a new game through character creation into the game screen.</summary>
    public static readonly string[] NewGameLines =
    {
        "StartButtonRootActive.buttons[0].button",
        "wait 1",
        "SexMadeRootActive.EnsureSex",
        "NameMadeRootAcitve.nameInput 小明",
        "NameMadeRootAcitve.EnSureName",
        "PropertyMadeRootActive.ChangeGift 1",
        "PropertyMadeRootActive.Ensure",
        "ProfessionSingleActive.text 星海大学",
        "ProfessionSingleActive.OnPointerClick",
        "ProfessionRootActive.EnSure",
        "ProfessionSingleActive.text 软件学院",
        "ProfessionSingleActive.OnPointerClick",
        "ProfessionRootActive.EnSure",
        "ProfessionActive.professionSingleActives[1].OnPointerClick",
        "ProfessionRootActive.EnSure",
        "AdmissionRootActive.OnClick 1",
    };

    /// <summary>The README's exam lines: what the real scene holds for the barrage exam.</summary>
    public static readonly string[] ExamLines =
    {
        "BarrageManage.gentrs 3",
        "BarrageManage.enemy_jisuan_1 BarrageEJisuanActive",
        "BarrageManage.enemy_zhenmin_1 BarrageEZhenminActive",
        "put BarragePlayerActive BarrageRootActive.background",
        "BarragePlayerActive.interval 0.5",
    };

    protected Game()
    {
        dataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dataFolder);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataFolder);
        PlayerPrefs.DeleteAll();
        Scene.Load();
        Engine.Run(1);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Scene.Do(line);
    }

    protected static T Get<T>() where T : Component { return Scene.Get<T>(); }

    protected static WorldData World { get { return Get<GameManager>().worldData; } }

    protected static PlayerInfo Player { get { return World.playerInfo; } }

    protected static void NewGame() { Do(NewGameLines); }

    /// <summary>The texts of a scene object and its children, joined, for checking what is shown.</summary>
    protected static string Shown(Component root)
    {
        return string.Join("|", root.GetComponentsInChildren<Text>(true).Select(t => t.text));
    }
}
