/*
 * Static game state shared across scenes: the on-screen mobile control flags, the current level,
 * bike and menu, the bike unlock schedule, and saved progress. isOpenBike and numBikesUnlocked
 * encode the same schedule: one bike at the start, then one more every three levels up to level
 * 24. Progress is a single integer kept in progress.xml under the persistent data path.
 * saveProgress writes it, and loadProgress reads it back, recreating the file when it is absent.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class cBikeGlobal
{
    public static bool m_isMobileVersion = true;
    public static int m_currentLevel = 1;
    public static int m_curBikeIndex = 1;


    public static bool m_mobileUp = false;
    public static bool m_mobileDown = false;
    public static bool m_mobileLeft = false;
    public static bool m_mobileRight = false;
    public static bool m_mobileNitro = false;
    public static bool m_mobileShowNitroButton = false;
    public static bool m_isNeedShowAds = false;
    public static int m_curMenu = 0;

    /// <summary>
    /// cQuitListener reads this on quit to choose which page to open.
    /// </summary>
    public static bool m_isExitFromMenu = false;

    /// <summary>
    /// Returns the index of the bike unlocked exactly at this level, or -1 otherwise; for example,
    /// level 9 gives 4 and level 10 gives -1.
    /// </summary>
    public static int isOpenBike(int level)
    {
        int ret = -1;
        if(level == 3)
            ret = 2;
        else if(level == 6)
            ret = 3;
        else if(level == 9)
            ret = 4;
        else if(level == 12)
            ret = 5;
        else if(level == 15)
            ret = 6;
        else if(level == 18)
            ret = 7;
        else if(level == 21)
            ret = 8;
        else if(level == 24)
            ret = 9;
        return ret;
    }

    public static int numBikesUnlocked(int level)
    {
        if(level < 1)
            level = 1;
        // Starts from all nine bikes and drops one for each threshold not yet reached. Level 7
        // misses six thresholds, giving 3, and any level below 3 gives 1.
        int result = 9;
        if(level < 3)
            result--;
        if(level < 6)
            result--;
        if(level < 9)
            result--;
        if(level < 12)
            result--;
        if(level < 15)        
            result--;
        if(level < 18)
            result--;
        if(level < 21)
            result--;
        if(level < 24)
            result--;
        return result;
    }

    public static void saveProgress(int level)
    {
        Debug.Log("SAVE " + level);
        string path = Application.persistentDataPath + "/progress.xml";
        StreamWriter stream = new StreamWriter(path);
        stream.WriteLine("<?xml version='1.0' encoding='windows-1251'?>");
        stream.WriteLine("<data>");
        stream.WriteLine("<levelsEnded>" + level + "</levelsEnded>");
        stream.WriteLine("</data>");
        
        stream.Close();
    }

    public static int loadProgress()
    {
        string path = Application.persistentDataPath + "/progress.xml";
        StreamReader reader = null;
        try
        {
            reader = new StreamReader(path);
        }
        catch (FileNotFoundException)
        {
            // A missing file counts as no progress; it is recreated holding 0.
            saveProgress(0);
            return 0;
        }
        catch( System.IO.IsolatedStorage.IsolatedStorageException) //Windows Phone
        {
            saveProgress(0);
            return 0;
        }

        string s = string.Empty;
        while(!reader.EndOfStream)
        {
            s += reader.ReadLine() + "\n"; 
        }
        reader.Close();
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(s);
        XmlNodeList levelsEndedNodes = xmlDoc.GetElementsByTagName("levelsEnded");
        int res = int.Parse(levelsEndedNodes[0].InnerText);
        
        return res;
    }
}
