/*
 * Loads game content from Unity Resources and persists player data: XML tables for chats, goods,
 * jobs, courses, gathers and events, textures turned into sprites, and serialized save,
 * achievement and ending data under the persistent data path. XML text is parsed by LoadXml, and
 * several parsed documents are kept in static fields so later calls reuse them. The course and
 * profession caches do not record which profession they were loaded for, so ProfessionChange must
 * run before loading another profession. Event selection runs LoadEvent, then Judge with its
 * per-attribute checks, then GenEventData. LoadEvent first stores the caller's used-id list and
 * the world's event log in static fields, which EventNoeventJudge, EventTimesJudge and LogEvent
 * read afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System;

public static class SourceManager
{
	/// <summary>
	/// Parsed chat table, loaded on the first LoadChat call and reused after that.
	/// </summary>
	static XmlDocument chatXmlDocument;
	/// <summary>
	/// Parsed goods table, shared by LoadGood and LoadGoods; whichever runs first loads it.
	/// </summary>
	static XmlDocument goodsXmlDocument;
	/// <summary>
	/// Cached sprite from LoadSpriteNone, so repeated calls return the same Sprite instead of
	/// creating a new one each time.
	/// </summary>
	static Sprite sprite_none;
	/// <summary>
	/// Course table for the profession passed on the first LoadCourse call; it stays in use until
	/// ProfessionChange clears it.
	/// </summary>
	static XmlDocument courseXml;
	/// <summary>
	/// Profession table, cached like courseXml and cleared by ProfessionChange.
	/// </summary>
	static XmlDocument professionXml;
	/// <summary>
	/// Parsed event table, shared by LoadEvent and LoadRelevanData.
	/// </summary>
	static XmlDocument eventXml;
	/// <summary>
	/// The world's event log. LoadEvent binds it to worldData.event_ids; LogEvent appends to it and
	/// EventTimesJudge counts in it.
	/// </summary>
	static List<int> event_ids;
	/// <summary>
	/// Used-id list passed to the latest LoadEvent call. EventNoeventJudge reads it, so that check
	/// is only meaningful while LoadEvent is running.
	/// </summary>
	static List<int> ids;

	static GameObject LoadPrefeb (string filename)
	{
		return (GameObject)Resources.Load (filename);
	}
	/// <summary>
	/// Paths are relative to a Resources folder under Data/Txt, and the name is given without an
	/// extension, as Resources.Load expects.
	/// </summary>
	public static string LoadTxt (string filename)
	{
		return Resources.Load<TextAsset> ("Data/Txt/" + filename).text;
	}
	/// <summary>
	/// Returns null when SaveDataHelper reports no stored bytes. Otherwise the bytes are
	/// deserialized and cast, so the file must hold what SavesaveData wrote.
	/// </summary>
	public static SaveData LoadSaveData ()
	{
		byte[] data;
		if (SaveDataHelper.LoadSaveData(Application.persistentDataPath + "save",out data))
		{
			return (SaveData)SerializeHelper.DeSerialize (data);	
		}
		return null;
	}
	/// <summary>
	/// Same pattern as LoadSaveData, but under the achievement file name; the pair to this is
	/// SaveachievementUnlockData.
	/// </summary>
	public static AchievementUnLockData LoadAchievementUnlockData()
	{
		byte[] data;
		if (SaveDataHelper.LoadSaveData(Application.persistentDataPath + "achievement",out data))
		{
			return (AchievementUnLockData)SerializeHelper.DeSerialize (data);	
		}
		return null;
	}
	/// <summary>
	/// Same pattern for the ending list written by SaveendingDatas; returns null rather than an
	/// empty list when nothing is stored.
	/// </summary>
	public static List<EndingData> LoadEndingDatas()
	{
		byte[] data;
		if (SaveDataHelper.LoadSaveData(Application.persistentDataPath + "endingDatas",out data))
		{
			return (List<EndingData>)SerializeHelper.DeSerialize (data);	
		}
		return null;
	}

	/// <summary>
	/// The id is 1-based: id 1 reads the first achievement node. The table is parsed again on every
	/// call and is not cached.
	/// </summary>
	public static AchievementData LoadAchievement (int id)
	{
		AchievementData achievementData = null;
		XmlDocument achievementXml = LoadXml ("XML/Achievement/achievement");
		XmlNodeList nodeList = achievementXml.SelectNodes ("data/achievement");
		achievementData = new AchievementData (nodeList [id - 1].InnerText, id);
		return achievementData;
	}

	/// <summary>
	/// Unlike LoadAchievement, the id here is 0-based. Every player and other child text of the
	/// chosen chat node is collected in document order, and the begin child is required.
	/// </summary>
	public static ChatData LoadChat (int id)
	{
		if (chatXmlDocument == null) {
			chatXmlDocument = LoadXml ("XML/Chat/chat");	
		}
		ChatData chatData = new ChatData ();
		XmlNodeList nodeList = chatXmlDocument.SelectNodes ("data/chat");
		foreach (XmlNode node in nodeList[id].SelectNodes("player")) {
			chatData.player_chats.Add (node.InnerText);
		}
		foreach (XmlNode node in nodeList[id].SelectNodes("other")) {
			chatData.other_chats.Add (node.InnerText);
		}
		chatData.begin = nodeList [id].SelectSingleNode ("begin").InnerText;
		return chatData;
	}

	/// <summary>
	/// Draws five distinct random entries by retrying any index already picked. The table must hold
	/// at least five entries for the draw to finish; with exactly five, the result is those five in
	/// shuffled order.
	/// </summary>
	public static string[] LoadBiaobai ()
	{
		string[] biaobais = new string[5];
		string path="XML/Biaobai/biaobai";
		XmlDocument xml = LoadXml(path);
		XmlNodeList nodeList = xml.SelectNodes("data/biaobai");
		List<int> ints = new List<int>();
		for(int i =0;i<5;i++)
		{
			while(true)
			{
				int rang = UnityEngine.Random.Range(0,nodeList.Count);
				if(ints.Contains(rang))
				{
					continue;
				}
				ints.Add(rang);
				biaobais[i] = nodeList[rang].InnerText;
				break;
			}
		}
		return biaobais;
	}
	/// <summary>
	/// Same distinct five-entry draw as LoadBiaobai, applied to the shudong table.
	/// </summary>
	public static string[] LoadShudong ()
	{
		string[] shudongs = new string[5];
		string path="XML/Shudong/shudong";
		XmlDocument xml = LoadXml(path);
		XmlNodeList nodeList = xml.SelectNodes("data/shudong");
		List<int> ints = new List<int>();
		for(int i =0;i<5;i++)
		{
			while(true)
			{
				int rang = UnityEngine.Random.Range(0,nodeList.Count);
				if(ints.Contains(rang))
				{
					continue;
				}
				ints.Add(rang);
				shudongs[i] = nodeList[rang].InnerText;
				break;
			}
		}
		return shudongs;
	}

	/// <summary>
	/// The sprite and texture helpers below differ only in the Resources subfolder they prefix to
	/// the id.
	/// </summary>
	public static Sprite LoadScene (string image_id)
	{
		string path = "Sprite/Scene/" + image_id;
		Sprite s = LoadSprite (path);
		return s;
	}
	public static Sprite LoadGoodSprite (string image_id)
	{
		string path = "Sprite/Goods/"+image_id;
		Sprite s = LoadSprite (path);
		return s;
	}

	/// <summary>
	/// Builds eight job postings from the company table, using the first eight indices of a
	/// MathHelper.Disorder array. Each posting copies the string attributes as they are and parses
	/// weight and id as integers, so a missing attribute or a non-numeric value throws.
	/// </summary>
	public static List<PostData> LoadPost ()
	{
		List<PostData> postDatas = new List<PostData> ();
		string path = "XML/Company/company";
		XmlDocument xmlDocument = LoadXml (path);


		XmlNodeList nodeList = xmlDocument.SelectNodes ("data/company");
		int[] rans = MathHelper.Disorder(0,nodeList.Count);


		for (int i = 0; i < 8; i++) {
			PostData postData = new PostData ();
			postData.ability = nodeList [rans[i]].Attributes ["ability"].Value;
			postData.companyName = nodeList [rans[i]].Attributes ["name"].Value;
			postData.postName = nodeList [rans[i]].Attributes ["post"].Value;
			postData.pay = nodeList [rans[i]].Attributes ["pay"].Value;
			postData.ability_detail = nodeList [rans[i]].Attributes ["ability_detail"].Value;
			postData.weight = int.Parse (nodeList [rans[i]].Attributes ["weight"].Value);
			postData.id = int.Parse (nodeList [rans[i]].Attributes ["id"].Value);
			postDatas.Add (postData);
		}
		return postDatas;
	}

	/// <summary>
	/// The gid is a 0-based node index and is also stored as goodData.gid. This lets
	/// LoadGood(goodData.gid) rebuild the same good that LoadGoods produced.
	/// </summary>
	public static GoodData LoadGood (int gid)
	{
		if (goodsXmlDocument == null) {
			string path = "XML/Goods/goods";
			goodsXmlDocument = LoadXml (path);	
		}
		XmlNodeList nodeList = goodsXmlDocument.SelectNodes ("data/good");
		GoodData goodData = new GoodData();
		goodData.name = nodeList [gid].Attributes ["name"].Value;

		// Prints the raw price to the Unity console before it is parsed.
		MonoBehaviour.print(nodeList[gid].Attributes["price"].Value);
		goodData.price = int.Parse (nodeList [gid].Attributes ["price"].Value);
		goodData.adprice = int.Parse (nodeList [gid].Attributes ["adprice"].Value);
		goodData.image_id = nodeList [gid].Attributes ["image_id"].Value;
		goodData.detial = nodeList [gid].Attributes ["detial"].Value;
		goodData.gid = gid;

		return goodData;
	}
	
	/// <summary>
	/// Offers up to five goods taken from the first five entries of MathHelper.Disorder(1, count).
	/// An entry equal to 0 is skipped without being replaced, so the list can come back shorter
	/// than five, and node 0 is never offered.
	/// </summary>
	public static List<GoodData> LoadGoods(){
		List<GoodData> list = new List<GoodData>();
		if (goodsXmlDocument == null) {
			string path = "XML/Goods/goods";
			goodsXmlDocument = LoadXml (path);	
		}
		XmlNodeList nodeList = goodsXmlDocument.SelectNodes ("data/good");

		int[] ints = MathHelper.Disorder(1,nodeList.Count);
		for(int i = 0,length = 5;i<length;i++)
		{
			if(ints[i] == 0) continue;

			GoodData goodData = new GoodData();
			goodData.name = nodeList [ints[i]].Attributes ["name"].Value;
			goodData.price = int.Parse (nodeList [ints[i]].Attributes ["price"].Value);
			goodData.adprice = int.Parse (nodeList [ints[i]].Attributes ["adprice"].Value);
			goodData.image_id = nodeList [ints[i]].Attributes ["image_id"].Value;
			goodData.detial = nodeList [ints[i]].Attributes ["detial"].Value;
			goodData.gid = ints[i];
			list.Add(goodData);
		}


		return list;
	}
	/// <summary>
	/// Any exception thrown by serialization or writing is swallowed and reported only as false.
	/// The three save methods use the same file names as their matching Load methods.
	/// </summary>
	public static bool SavesaveData (SaveData saveData)
	{
		try{
			SaveDataHelper.SaveData(SerializeHelper.Serialize(saveData),Application.persistentDataPath+"save");
			return true;
		}catch{
			return false;
		}
	}
	public static bool SaveachievementUnlockData (AchievementUnLockData achievementUnLockData)
	{
		try{
			SaveDataHelper.SaveData(SerializeHelper.Serialize(achievementUnLockData),Application.persistentDataPath+"achievement");
			return true;
		}catch{
			return false;
		}
	}
	public static bool SaveendingDatas (List<EndingData> endingDatas)
	{
		try{
			SaveDataHelper.SaveData(SerializeHelper.Serialize(endingDatas),Application.persistentDataPath+"endingDatas");
			return true;
		}catch{
			return false;
		}
	}

	public static Sprite LoadPerson (string person_id)
	{
		string path = "Sprite/Person/"+person_id;
		Sprite s = LoadSprite (path);
		return s;
	}
	public static Sprite LoadHair (string hair_id)
	{
		string path = "Sprite/Person/hair/" + hair_id;
		Sprite s = LoadSprite (path);
		return s;
	}
	public static Sprite LoadCloth (string cloth_id)
	{
		string path = "Sprite/Person/cloth/" + cloth_id;
		Sprite s = LoadSprite (path);
		return s;
	}
	public static Sprite LoadPant (string pant_id)
	{
		string path = "Sprite/Person/pant/" + pant_id;
		Sprite s = LoadSprite (path);
		return s;
	}
	/// <summary>
	/// Resolves the placeholder sprite on the first call only; every later call returns the cached
	/// instance.
	/// </summary>
	public static Sprite LoadSpriteNone ()
	{
		if (sprite_none == null) {
			sprite_none = LoadSprite ("Sprite/none");
		}
		return sprite_none;
	}
	/// <summary>
	/// The folder name is spelled Commity and must match the Resources layout exactly.
	/// </summary>
	public static Sprite LoadCommunity (string name)
	{
		string path = "Sprite/Commity/" + name;
		Sprite s = LoadSprite (path);
		return s;
	}
	/// <summary>
	/// Reads the gather file named by the caller. Each choice keeps its integer id and its text
	/// children in document order. Example: two choice nodes holding three and one text children
	/// give gatherChoiceDatas of length 2, with text arrays of length 3 and 1.
	/// </summary>
	public static GatherData LoadGatherData (string name)
	{
		string path = "XML/Gather/" + name;
		XmlDocument xml = LoadXml (path);

		GatherData gatherData = new GatherData ();

		gatherData.title = xml.SelectSingleNode ("data/title").InnerText;

		int i = 0;
		XmlNodeList nodeList = xml.SelectNodes ("data/choice");
		gatherData.gatherChoiceDatas = new GatherChoiceData[nodeList.Count];
		foreach (XmlNode xmlNode in nodeList) {
			gatherData.gatherChoiceDatas [i] = new GatherChoiceData ();
			gatherData.gatherChoiceDatas [i].id = int.Parse (xmlNode.Attributes ["id"].Value);
			int j = 0;
			XmlNodeList list = xmlNode.SelectNodes ("text");
			gatherData.gatherChoiceDatas [i].text = new string[list.Count];
			foreach (XmlNode xmlNode1 in list) {
				gatherData.gatherChoiceDatas [i].text [j] = xmlNode1.InnerText;
                j++;
			}
            i++;
		}

		return gatherData;
	}

	/// <summary>
	/// Each call creates a new Sprite that covers the whole texture, with its pivot at the centre.
	/// A path that is not found as a Texture2D makes the cast or texture2d.width fail.
	/// </summary>
	static Sprite LoadSprite (string path)
	{
		Texture2D texture2d = (Texture2D)Resources.Load (path);
		return Sprite.Create (texture2d, new Rect (0, 0, texture2d.width, texture2d.height), new Vector2 (0.5f, 0.5f));
	}

	/// <summary>
	/// Resources.Load returns null when the asset is missing, so a wrong path fails at
	/// textAsset.text rather than returning an empty document.
	/// </summary>
	static XmlDocument LoadXml (string path)
	{
		TextAsset textAsset = Resources.Load<TextAsset> (path);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(textAsset.text);

		return xmlDocument;
	}

	


	/// <summary>
	/// An empty course_name returns null before any lookup is made. The course is located by
	/// element name, data/course_name, so the name must be a valid XML element name in the course
	/// file. The weekday and number attributes are comma lists: weekday="1,3" and number="2,4" give
	/// week_day {1,3} and number {2,4}.
	/// </summary>
	public static CourseData LoadCourse (string profession, string course_name)
	{
		// LoadMustTableData relies on this check: an empty item in its comma list, as in "a,,b",
		// adds a null entry to allCourses instead of throwing.
		if (course_name == string.Empty) {
			return null;
		}

		// The profession argument only matters the first time this runs; later calls reuse the
		// cached document until ProfessionChange clears it.
		if (courseXml == null) {
			courseXml = LoadXml ("XML/Course/" + profession);
		}
		
		XmlNode node = courseXml.SelectSingleNode ("data/"+course_name);
		CourseData courseData = new CourseData ();

		courseData.name = course_name;

		courseData.class_hour = int.Parse (node.Attributes ["class_hour"].Value);
		courseData.maxKnowage = int.Parse (node.Attributes ["knowage"].Value);

		string[] strs = node.Attributes ["weekday"].Value.Split (new char[]{ ',' });
		int[] ints = new int[strs.Length];
		for (int i = 0; i < strs.Length; i++) {
			ints [i] = int.Parse (strs [i]);
		}

		courseData.courseDateData.week_day = ints;

		strs = node.Attributes ["number"].Value.Split (new char[]{ ',' });
		ints = new int[strs.Length];
		for (int i = 0; i < strs.Length; i++) {
			ints [i] = int.Parse (strs [i]);
		}

		courseData.courseDateData.number = ints;

        courseData.credit = int.Parse (node.Attributes ["credit"].Value);

		
		return courseData;
	}
	//必修课程加载，一次加载一整学期所有的必修课程
	public static TableData LoadMustTableData (string profession, DateData dateData)
	{
		// The term is 1-based: term 1 reads the first must/term node. The text of its all child is
		// a comma list of course names, and each name goes through LoadCourse in order.
		if (professionXml == null) {
			professionXml = LoadXml ("XML/Profession/" + profession);
		}
		XmlNodeList nodeList = professionXml.SelectNodes ("data/course/must/term");
        XmlNodeList week_list = nodeList.Item (dateData.term - 1).SelectNodes ("weekday");
        
		TableData tableData = new TableData ();
        string[] str_list = nodeList.Item (dateData.term - 1).SelectSingleNode("all").InnerText.Split (new char[] {','});

        foreach(string course_name in str_list)
        {
            tableData.allCourses.Add(LoadCourse(profession, course_name));

        }



		return tableData;
	}

    /// <summary>
    /// Call this when the player's profession changes, so the next LoadCourse or LoadMustTableData
    /// call parses the new profession's files.
    /// </summary>
    public static void ProfessionChange ()
    {
        professionXml = null;
        courseXml = null;
    }

    public static Sprite LoadPaper (string paper_id)
    {
        string path = "Sprite/Paper/" + paper_id;
        return LoadSprite(path);
    }


	/// <summary>
	/// When LoadEvent has not yet bound event_ids, the log is taken from the GameManager
	/// singleton's current world.
	/// </summary>
	static void LogEvent (int id)
	{
		// Bound to the current world's event log by LoadEvent.
		if (event_ids == null) {
			event_ids = MonoSingleton<GameManager>.Instance.worldData.event_ids;
		}
		event_ids.Add (id);
	}

	/// <summary>
	/// Events of the requested type are visited in the random order given by MathHelper.Disorder.
	/// Ids already in the caller's list are skipped, and the first event that passes Judge is
	/// built. Its id is then added to both the caller's list, which is the same object as the
	/// static ids field, and the world log. Returns null when nothing qualifies, or at once for the
	/// community type when the player has no community.
	/// </summary>
	public static EventData LoadEvent (WorldData worldData,string eventType,List<int> ids)
	{
		SourceManager.ids = ids;
		// This binding must come before Judge, because EventTimesJudge counts occurrences in
		// event_ids.
		event_ids = worldData.event_ids;
		if (eventXml == null) {
			eventXml = LoadXml ("XML/Event/event");
		}
		if (eventType == "community") {
			if (worldData.playerInfo.communityData == null) {
				return null;
			}
		}
		XmlNodeList nodeList = eventXml.SelectNodes ("data/" + eventType + "/event");
		
        int[] rands = MathHelper.Disorder(0,nodeList.Count);
        
        foreach(int rand in rands)
        {
            if(ids.Contains(int.Parse(nodeList[rand].Attributes["id"].Value)))
            {
                continue;
            }

       
		    if(Judge(worldData,nodeList[rand],eventType)){
                EventData eventData = GenEventData(worldData,nodeList[rand]);
				ids.Add(eventData.id);
				LogEvent(eventData.id);
                return eventData; 
            }   
		}
		return null;
	}


    /// <summary>
    /// Looks up a relevan event by id with a linear scan. It applies no Judge checks and records
    /// the id in neither the used-id list nor the event log.
    /// </summary>
    public static EventData LoadRelevanData(WorldData worldData,int id)
    {

    	if (eventXml == null) {
			eventXml = LoadXml ("XML/Event/event");
		}
		XmlNodeList nodeList = eventXml.SelectNodes ("data/relevan/event");
		
		foreach(XmlNode xmlNode in nodeList){
			if (int.Parse(xmlNode.Attributes["id"].Value) == id) {
				return GenEventData(worldData,xmlNode);
			}
		}



    	return null;
    }

	/// <summary>
	/// Builds an EventData from an event node. The optional classmate attribute chooses an attached
	/// person: codes 0 to 3 draw random people whose identity is 同学, filtered by girl, boy, any
	/// sex, or the player's own sex. The random draws retry until they find a match, so at least
	/// one matching person must exist. 班长 and 导员 take the first person with that identity and leave
	/// it null if there is none; 部长 reads the player's community.
	/// </summary>
	static EventData GenEventData (WorldData worldData, XmlNode xmlNode)
	{
		EventData eventData = new EventData ();
		if (xmlNode.Attributes ["classmate"] != null) {
			string peopleStr = xmlNode.Attributes ["classmate"].Value;
			PersonData p = null;
			List<PersonData> personDatas = worldData.personDatas;
			if (peopleStr == "0") {
				while (true) {
					int rand = UnityEngine.Random.Range (0, personDatas.Count);
					if (personDatas [rand].sex == SexEnum.girl && personDatas [rand].identity == "同学") {
						p = personDatas [rand];
						break;
					}
				}
			}
			if (peopleStr == "1") {
				while (true) {
					int rand = UnityEngine.Random.Range (0, personDatas.Count);
					if (personDatas [rand].sex == SexEnum.boy && personDatas [rand].identity == "同学") {
						p = personDatas [rand];
						break;
					}
				}
			}
			if (peopleStr == "2") {
				while (true) {
					int rand = UnityEngine.Random.Range (0, personDatas.Count);
					if (personDatas [rand].identity == "同学") {
						p = personDatas [rand];
						break;
					}
				}
			}
			if (peopleStr == "3") {
				while (true) {
					int rand = UnityEngine.Random.Range (0, personDatas.Count);
					if (personDatas [rand].sex == worldData.playerInfo.sex && personDatas [rand].identity == "同学") {
						p = personDatas [rand];
						break;
					}
				}
			}
			if (peopleStr == "班长") {
				foreach (PersonData pp in personDatas) {
					if (pp.identity == "班长") {
						p = pp;
						break;
					}
				}
			}
			if (peopleStr == "导员") {
				foreach(PersonData pp in worldData.personDatas)
				{
					if(pp.identity == peopleStr)
					{
						p = pp;
						break;
					}
				}
			}
			if (peopleStr == "部长") {
				p = worldData.playerInfo.communityData.buzhang;
			}
			eventData.personData = p;
		}
		eventData.id = int.Parse (xmlNode.Attributes ["id"].Value);
		// An enum value of 0 gives a normal event, and any other integer gives a person event.
		if (int.Parse (xmlNode.Attributes ["enum"].Value) == 0) {
			eventData.eventEnum = EventEnum.normal;
		} else {
			eventData.eventEnum = EventEnum.person;
		}
		eventData.main_text = xmlNode.SelectSingleNode ("main").InnerText;
		// options and option_ids are parallel arrays: index i holds the text and id of the i-th
		// option node.
		XmlNodeList xmlNodeList = xmlNode.SelectNodes ("option");
		eventData.options = new string[xmlNodeList.Count];
		eventData.option_ids = new int[xmlNodeList.Count];
		int i = 0;
		foreach (XmlNode node in xmlNodeList) {
			eventData.option_ids [i] = int.Parse (node.Attributes ["id"].Value);
			eventData.options [i] = node.InnerText;
			i++;
		}
		return eventData;
	}

	/// <summary>
	/// Every attribute present on the node must pass its check, and an absent attribute sets no
	/// condition. Checks run in the order written and the first failure returns false, so later
	/// checks, and any exceptions they could throw, are never reached. The eventType parameter is
	/// not consulted here.
	/// </summary>
	static bool Judge (WorldData worldData, XmlNode xmlNode, string eventType)
	{
		if (xmlNode.Attributes ["dateTime"] != null) {
			if (!EventDateJudge (xmlNode.Attributes ["dateTime"].Value, worldData)) {
				return false;
			}
		}
		if (xmlNode.Attributes ["identity"] != null) {
			if (!IdentityJudge (xmlNode.Attributes ["identity"].Value, worldData)) {
				return false;
			}
		}
		if (xmlNode.Attributes ["max"] != null) {
			if (!EventTimesJudge (int.Parse (xmlNode.Attributes ["id"].Value), int.Parse (xmlNode.Attributes ["max"].Value))) {
				return false;
			}
		} 
		if (xmlNode.Attributes ["plan"] != null) {
			if (!PlanJudge (xmlNode.Attributes ["plan"].Value, worldData)) {
				return false;
			}
		}if (xmlNode.Attributes ["gift"] != null) {
			if (!EventGiftJudge (xmlNode.Attributes ["gift"].Value, worldData)) {
				return false;
			}
		}
		if (xmlNode.Attributes ["sureTime"] != null) {
			if (!EventSureTimeJudge (xmlNode.Attributes ["sureTime"].Value, worldData)) {
				return false;
			}
		}
		if (xmlNode.Attributes ["property"] != null) {
			if (!EventPropertyJudge (xmlNode.Attributes ["property"].Value, worldData)) {
				return false;
			}
		}
		if (xmlNode.Attributes ["community"] != null) {
			if (!EventCommunityJudge (xmlNode.Attributes ["community"].Value, worldData)) {
				return false;
			}
		}
        if (xmlNode.Attributes["noevent"] != null)
        {
            if (!EventNoeventJudge(xmlNode.Attributes["noevent"].Value, worldData))
            {
                return false;
            }
        }
        if (xmlNode.Attributes["ability"] != null)
        {
            if (!EventAbilityJudge(xmlNode.Attributes["ability"].Value, worldData))
            {
                return false;
            }
        }
        if (xmlNode.Attributes["jiaqi"] != null)
        {
            if (!EventJiaqiJudge(xmlNode.Attributes["jiaqi"].Value, worldData))
            {
                return false;
            }
        }
		if (xmlNode.Attributes ["c_identity"] != null) {
			if (!EventCommunityIdentityJudge (xmlNode.Attributes ["c_identity"].Value, worldData)) {
				return false;
			}
		}
		if (xmlNode.Attributes ["ability_level"] != null) {
			if (!EventAbilityLevelJudge (xmlNode.Attributes ["ability_level"].Value, worldData)) {
				return false;
			}
		}
		if (xmlNode.Attributes ["class_huodong"] != null) {
			if (!EventClassHuodongJudge (xmlNode.Attributes ["class_huodong"].Value, worldData)) {
				return false;
			}
		}
		if (xmlNode.Attributes ["shetuan_huodong"] != null) {
			if (!EventShetuanHuodongJudge (xmlNode.Attributes ["shetuan_huodong"].Value, worldData)) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Passes when any plan in the player's plan list has exactly this name.
	/// </summary>
	static bool PlanJudge (string plan, WorldData worldData)
	{
		PlanData planData = worldData.playerInfo.planData;
		foreach (OnePlanData onePlanData in planData.onePlanDatas) {
			if (onePlanData.name == plan) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A leading ! negates the check: "!X" passes for any player identity other than X, and a plain
	/// "X" passes only on an exact match.
	/// </summary>
	static bool IdentityJudge (string identity, WorldData worldData)
	{
		if (identity [0] == '!') {
			if (identity.Remove (0, 1) != worldData.playerInfo.identity) {
				return true;
			} else {
				return false;
			}
		} else {
			if (identity == worldData.playerInfo.identity) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Counts earlier occurrences of this id in the current world's logged events, which LoadEvent
	/// binds. With max="2" and the id logged twice, the event is refused.
	/// </summary>
	static bool EventTimesJudge (int id, int max_num)
	{
		// With no log bound there is nothing to count, so the limit does not apply.
		if (event_ids == null) {
			return true;
		}
		int number = 0;
		foreach (int number_id in event_ids) {
			if (number_id == id) {
				number++;
			}
		}
		if (number >= max_num) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Format is four comma-separated numbers: term low, month low, term high, month high, and
	/// every bound is strict. Term and month are tested separately, not as one combined date.
	/// Example: "1,3,4,9" passes at term 2, month 5, but fails at term 1 or month 3.
	/// </summary>
	static bool EventDateJudge (string value, WorldData worldData)
	{
		string[] ss = value.Split (new char[]{ ',' });
		if (worldData.dateData.term > int.Parse (ss [0])
		    && worldData.dateData.mouth > int.Parse (ss [1])
		    && worldData.dateData.term < int.Parse (ss [2])
		    && worldData.dateData.mouth < int.Parse (ss [3])) {
			return true;
		}
		return false;
	}

	static bool EventGiftJudge (string value, WorldData worldData)
	{
		if (worldData.playerInfo.gift == value) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Semicolon-separated term,month pairs, any of which may match exactly. Example: "1,9;2,3"
	/// passes at term 1 month 9 or at term 2 month 3.
	/// </summary>
	static bool EventSureTimeJudge (string value, WorldData worldData)
	{
		string[] ss = value.Split (new char[]{ ';' });
		foreach (var n in ss) {
			string[] sss = n.Split (new char[]{ ',' });
			if (worldData.dateData.term == int.Parse (sss [0])
			    && worldData.dateData.mouth == int.Parse (sss [1])) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Semicolon-separated key:op:number rules, all of which must hold. Op &gt; sets a lower bound
	/// with the value included; any other op sets an upper bound with the value included. Example:
	/// "颜值:&gt;:60" passes when looks is 60 or more. Keys not listed here are ignored.
	/// </summary>
	static bool EventPropertyJudge (string value, WorldData worldData)
	{
		string[] ss = value.Split (new char[]{ ';' });
		foreach (var n in ss) {
			string[] pp = n.Split (new char[]{ ':' });
			if (pp [0] == "意志力") {
				if (pp [1] == ">") {
					if (worldData.playerInfo.willpower < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (worldData.playerInfo.willpower > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "颜值") {
				if (pp [1] == ">") {
					if (worldData.playerInfo.looks < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (worldData.playerInfo.looks > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "专业基础") {
				if (pp [1] == ">") {
					if (worldData.playerInfo.abilityData.probase < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (worldData.playerInfo.abilityData.probase > int.Parse (pp [2])) {
						return false;
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Same rule format as EventPropertyJudge, applied to the time counters in abilityData. For
	/// example, "编程:&lt;:10" fails once code_time exceeds 10.
	/// </summary>
	static bool EventAbilityJudge (string value, WorldData worldData)
	{
		string[] ss = value.Split (new char[]{ ';' });
		AbilityData abilityData = worldData.playerInfo.abilityData;
		foreach (var n in ss) {
			string[] pp = n.Split (new char[]{ ':' });
			if (pp [0] == "游戏") {
				if (pp [1] == ">") {
					if (abilityData.game_time < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.game_time > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "绘画") {
				if (pp [1] == ">") {
					if (abilityData.draw_time < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.draw_time > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "音乐") {
				if (pp [1] == ">") {
					if (abilityData.music_time < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.music_time > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "做视频") {
				if (pp [1] == ">") {
					if (abilityData.video_time < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.video_time > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "编程") {
				if (pp [1] == ">") {
					if (abilityData.code_time < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.code_time > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "完成度") {
				if (pp [1] == ">") {
					if (abilityData.completion < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.completion > int.Parse (pp [2])) {
						return false;
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Three forms: "!学生会" passes when the player has a community with another name, "all" passes
	/// when the player has any community, and any other value must equal the community name
	/// exactly.
	/// </summary>
	static bool EventCommunityJudge (string value, WorldData worldData)
	{
		if (value == "!学生会") {
			if (worldData.playerInfo.communityData != null && worldData.playerInfo.communityData.communityName != "学生会") {
				return true;
			} else {
				return false;
			}
		}
		if (value == "all") {
			if (worldData.playerInfo.communityData != null) {
				return true;
			} else {
				return false;
			}
		}
		if (worldData.playerInfo.communityData.communityName == value) {
			return true;
		}
		return false;
	}
    /// <summary>
    /// Comma-separated event ids; fails if any of them is already in the used-id list that the
    /// current LoadEvent call stored.
    /// </summary>
    static bool EventNoeventJudge (string value, WorldData worldData)
    {
        
        string[] ss = value.Split(new char[]{','});
        foreach(string n in ss)
        {
            if(ids.Contains(int.Parse(n)))
            {
                return false;
            }

        }

        return true;

    }

    /// <summary>
    /// Value 1 passes when MathHelper.JiaqiJudge reports anything other than none; 0 passes only on
    /// none; 2 only on jiakuai; 3 only on shujia. Any other value fails.
    /// </summary>
    static bool EventJiaqiJudge (string value, WorldData worldData)
    {
        if (value == "1")
        {
            JiaqiEnum j= MathHelper.JiaqiJudge();
            if (j != JiaqiEnum.none)
            {
                return true;
            }
        }
        if (value == "0")
        {
            JiaqiEnum j= MathHelper.JiaqiJudge();
            if (j == JiaqiEnum.none)
            {
                return true;
            }
        }
        if (value == "2")
        {
            JiaqiEnum j= MathHelper.JiaqiJudge();
            if (j == JiaqiEnum.jiakuai)
            {
                return true;
            }
        }
        if (value == "3")
        {
            JiaqiEnum j= MathHelper.JiaqiJudge();
            if (j == JiaqiEnum.shujia)
            {
                return true;
            }
        }

        return false;

    }
	/// <summary>
	/// Same ! negation rule as IdentityJudge, applied to the player's identity within the
	/// community.
	/// </summary>
	static bool EventCommunityIdentityJudge (string value, WorldData worldData)
	{
		if (value [0] == '!') {
			if (value.Remove (0, 1) != worldData.playerInfo.communityData.playerIdentify) {
				return true;
			} else {
				return false;
			}
		} else {
			if (value == worldData.playerInfo.communityData.playerIdentify) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same key:op:number format as EventAbilityJudge, applied to level fields; this version also
	/// accepts the 英语 key, which compares english_level.
	/// </summary>
	static bool EventAbilityLevelJudge (string value, WorldData worldData)
	{
		string[] ss = value.Split (new char[]{ ';' });
		AbilityData abilityData = worldData.playerInfo.abilityData;
		foreach (var n in ss) {
			string[] pp = n.Split (new char[]{ ':' });
			if (pp [0] == "游戏") {
				if (pp [1] == ">") {
					if (abilityData.game_level < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.game_level > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "绘画") {
				if (pp [1] == ">") {
					if (abilityData.draw_level < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.draw_level > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "音乐") {
				if (pp [1] == ">") {
					if (abilityData.music_level < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.music_level > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "做视频") {
				if (pp [1] == ">") {
					if (abilityData.video_level < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.video_level > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "编程") {
				if (pp [1] == ">") {
					if (abilityData.code_level < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.code_level > int.Parse (pp [2])) {
						return false;
					}
				}
			}
			if (pp [0] == "英语") {
				if (pp [1] == ">") {
					if (abilityData.english_level < int.Parse (pp [2])) {
						return false;
					}
				} else {
					if (abilityData.english_level > int.Parse (pp [2])) {
						return false;
					}
				}
			}
		}
		return true;
	}
	/// <summary>
	/// 考研报名 passes when isKaoYan is set. 英语等级4 passes while the exam level is below 4, and 英语等级6
	/// passes for levels 4 and 5. Any other value passes.
	/// </summary>
	static bool EventOtherJudge (string value, WorldData worldData)
	{
		if (value == "考研报名") {
			if (worldData.playerInfo.isKaoYan) {
				return true;
			} else {
				return false;
			}
		}
		if (value == "英语等级4") {
			if (worldData.playerInfo.english_exam_level < 4) {
				return true;
			} else {
				return false;
			}
		}
		if (value == "英语等级6") {
			if (worldData.playerInfo.english_exam_level < 6 && worldData.playerInfo.english_exam_level >= 4) {
				return true;
			} else {
				return false;
			}
		}

		return true;
	}
	/// <summary>
	/// "all" passes when class_huodong is not empty; otherwise the value must equal class_huodong
	/// exactly.
	/// </summary>
	static bool EventClassHuodongJudge (string value, WorldData worldData)
	{
		if (value == "all" && worldData.playerInfo.class_huodong != string.Empty) {
			return true;
		}
		if (worldData.playerInfo.class_huodong == value) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Same rule as EventClassHuodongJudge, applied to shetuan_huodong.
	/// </summary>
	static bool EventShetuanHuodongJudge (string value, WorldData worldData)
	{
		if (value == "all" && worldData.playerInfo.shetuan_huodong != string.Empty) {
			return true;
		}
		if (worldData.playerInfo.shetuan_huodong == value) {
			return true;
		}
		return false;
	}

}
