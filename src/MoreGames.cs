/*
 * Links each configured button to a store page for another game. On Start, every entry's button
 * gets a click listener that carries its index plus one, and the handler subtracts one to find
 * that entry and opens a store address built from its trimmed id. The running platform chooses the
 * Android or iOS store, and the two inspector flags decide only when it is neither.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Xml.Serialization;

[Serializable]
public class MoreGamesData
{
    [Header("\t Game Bundle IDs")]
    public string bundleIds;
    [Header("\t App IDs")]
    public string appIDs;
    [Header("\t App IDs")]
    public Button gameButtons;


}
public class MoreGames : MonoBehaviour {

    [SerializeField]
    bool selectAndroid;
    [SerializeField]
    bool selectIphone;

    [SerializeField]
    MoreGamesData[] moreGamesdataObject;
    const string androidUrl = ("https://play.google.com/store/apps/details?id=");
    const string iosUrl = "https://itunes.apple.com/app/id";
    // Use this for initialization
    void Start()
    {
        registerEvents();
    }
    // Update is called once per frame
    void Update() {

    }
    void registerEvents()
    {


        for (int i = 0; i < moreGamesdataObject.Length; i++)
        {
            // Copied into a fresh local each pass so that every listener keeps its own number
            // rather than sharing the loop variable.
            int buttonID = i + 1;
            moreGamesdataObject[i].gameButtons.onClick.AddListener (delegate { SetEventValue(buttonID); });
        }       
        
    }
    void SetEventValue(int currentGame)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(androidUrl + moreGamesdataObject[currentGame - 1].bundleIds.Trim() );
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
             Application.OpenURL(iosUrl + moreGamesdataObject[currentGame - 1].appIDs.Trim());
        }
        else if (selectAndroid)
        {
            print("currentGame = " + currentGame);
            Application.OpenURL(androidUrl +  moreGamesdataObject[currentGame - 1].bundleIds.Trim());
        }
        else if (selectIphone)
        {
            Application.OpenURL(iosUrl +moreGamesdataObject[currentGame - 1].appIDs.Trim());
        }
    }

}
