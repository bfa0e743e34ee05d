/*
 * Holds build settings on a MonoBehaviour reached through a lazily resolved singleton. The
 * instance getter first searches the loaded objects, then falls back to a GameObject loaded from
 * Resources at ASSET_PATH. The version string is built from that instance's major and minor
 * numbers, and the build date comes from AssemblyCreationDate. The market is chosen from the
 * running platform.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;


public class BuildManager : MonoBehaviour
{

    public enum eTARGET_MARKET
    {
        GOOGLE,
        IOS
    }

    public const string ASSET_PATH = "Editor/BuildManager";

    public static BuildManager singleton = null;
    public static BuildManager instance
    {
        get
        {
            if (null == singleton)
            {
                // This only runs while singleton is null, so an object found here is cached and
                // reused by later calls.
                singleton = Object.FindObjectOfType(typeof(BuildManager)) as BuildManager;
            }

            if (null == singleton)
            {
                // If the resource is missing or has no BuildManager component, singleton stays
                // null and null is returned.
                GameObject res = Resources.Load(ASSET_PATH) as GameObject;
                if (null != res)
                {
                    singleton = res.GetComponent<BuildManager>();
                }
            }

            return singleton;
        }
    }

    public bool DEBUG_BUILD = false;
    public string BUILD_FILE_NAME = string.Empty;

    public int GAME_VERSION_MAJOR;
    public int GAME_VERSION_MINOR;

    public int VERSION_CODE;

    public eTARGET_MARKET MARKET_TYPE
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return eTARGET_MARKET.GOOGLE;
                case RuntimePlatform.IPhonePlayer:
                    return eTARGET_MARKET.IOS;
                // The editor, desktop and every other platform are treated as GOOGLE.
                default:
                    return eTARGET_MARKET.GOOGLE;
            }
        }
    }

    /// <summary>
    /// 게임 버전 ( returned value format : <MAJOR>.<MINOR>)
    /// </summary>
    public string GAME_VERSION
    {
        get
        {
            StringBuilder sb = new StringBuilder();
            // This reads from instance rather than this, so any BuildManager reports the
            // singleton's version; for example, major 1 and minor 5 give "1.05".
            sb.Append(instance.GAME_VERSION_MAJOR);
            sb.Append(".");
            sb.Append(instance.GAME_VERSION_MINOR.ToString("d2"));
            return sb.ToString();
        }
    }

    /// <summary>
    /// 빌드 시간 ( returned value format : yyyy-MM-dd HH:mm:ss )
    /// </summary>
    public string BUILD_DATE
    {
        get
        {
            return AssemblyCreationDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
    public System.DateTime BUILD_DATETIME
    {
        get
        {
            return AssemblyCreationDate.Value;
        }
    }

    public List<string> DEFINE_ANDROID = new List<string>();
    public List<string> DEFINE_IPHONE = new List<string>();
    public List<string> DEFINE_STANDALONE = new List<string>();
}
