/*
 * Keeps one persistent Unity component that connects the game to an XML web service and to the
 * Facebook SDK for login, friends, scores, profile data and photos. Init runs a coroutine that
 * fetches the master server and facilitator addresses and the game's numeric index. If that fails
 * it falls back to a saved or built-in copy and retries. Login sets UserID, accountType, Self and
 * the logged-in flag, then loads the friend list. Most later calls check that flag first. Each
 * service call builds a request with PRIDALINRequestBuilder, posts it with PRIDALINHttpClient,
 * reads the named result element in a callback and reports to the caller's delegate.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
using ANMiniJSON;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// Use the static Instance property rather than adding this component by hand, so that every caller
/// shares one object and its login and friend state.
/// </summary>
public class PRIDALINMultiplayerSocialManager : MonoBehaviour
{
    /// <summary>
    /// Reported to OnInitDone and OnServerDataChanged to say where the current server addresses
    /// came from: the built-in pair, the copy saved in PlayerPrefs, or a fresh server reply.
    /// </summary>
    public enum ServerLookUpMode
    {
        HardCoded,
        LastSaved,
        New,
    }

    /// <summary>
    /// The integer values are what UserRegistration sends as AccountType, so renumbering them
    /// changes what the service stores.
    /// </summary>
    public enum Account
    {
        Facebook = 1,
        Google = 2,
        Eltetix = 3,
        Guest = 4,
    }

    /// <summary>
    /// Callback types for the asynchronous operations below; each is invoked from an HTTP, WWW or
    /// Facebook SDK callback, not before the calling method returns.
    /// </summary>
    public delegate void OnInitDone(ServerLookUpMode lookUpMode);
    public delegate void OnLoginSuccessfully();
    public delegate void OnLoginFailed(string error);
    public delegate void OnLoadedFriendsData(bool success);
    public delegate void OnScoresLoaded(string score, bool success);
    public delegate void OnScoreUploaded(bool success);
    public delegate void OnFriendsInviteDone(bool success);
    public delegate void OnReceivedSearchUsersResult(PRIDALINUserEnvelope[] userList);
    public delegate void OnFriendAdded(bool success);
    public delegate void OnFriendRemoved(bool success);
    public delegate void OnPhotoUploaded(string response, bool success);
    public delegate void OnResetRequestSent(bool success);
    public delegate void OnChangePasswordDone(bool success);
    public delegate void OnLoadExtraFriendsData(bool success);
    public delegate void OnRegistrationComplete(string message, bool success);
    public delegate void OnFBInitComplete();
    public delegate void OnFBHideUnity(bool isUnityShown);
    public delegate void OnEltetixLoginComplete(string response, bool success);
    public delegate void OnServerDataChanged(ServerLookUpMode lookUpMode);
    public delegate void ImageLoaded(WWW www);
    public delegate void OnGroupCreated(string formattedResponse, bool success);

    /// <summary>
    /// Raised by the friend-loading path with true once friend ids are gathered, or false on a
    /// failed request; it is null-checked before every call.
    /// </summary>
    public OnLoadedFriendsData onLoadedFriendsData;

    /// <summary>
    /// Static, like the two addresses, so the init result is shared by all code reading the static
    /// properties rather than tied to one instance.
    /// </summary>
    private static bool _isInitDone = false;
    public PRIDALINUserEnvelope Self;
    public List<PRIDALINUserEnvelope> listOfFriends = new List<PRIDALINUserEnvelope>();
    /// <summary>
    /// Filled by InitCoroutine from the server reply, the saved copy or the built-in fallback; null
    /// until the first init attempt settles.
    /// </summary>
    private static string _MasterServerAddress;
    private static string _FacilitatorAddress;
    public OnServerDataChanged onServerDataChanged;
    /// <summary>
    /// Numeric game id sent with score and group requests; it stays 0 until init finds it on the
    /// server or reads it from PlayerPrefs.
    /// </summary>
    private int _GameIndexID = 0;
    /// <summary>
    /// Only read by the GameID property, which loads the bundled text asset whenever this is null.
    /// </summary>
    private string _GameID = null;
    public OnFBInitComplete onFBInitComplete;
    public OnFBHideUnity onFBHideUnity;
    public OnLoginSuccessfully onLoginSuccessfully;
    public OnLoginFailed onLoginFailed;


    /// <summary>
    /// Endpoint used by every request this class sends to its own service; image downloads use the
    /// URLs returned by that service or Facebook.
    /// </summary>
    private string WebServiceURL = "https://multiplayer-service.example/Multiplayer.asmx";
    public string UserID;
    public Account accountType;
    /// <summary>
    /// Holds the user name passed to Login so the service-login callback can copy it into UserID
    /// after the server accepts it.
    /// </summary>
    private string enteredUserID;
    public string enteredUserPassword;
    private bool _isLoggedIn;

    /// <summary>
    /// Backing field for the lazily created singleton in Instance.
    /// </summary>
    private static PRIDALINMultiplayerSocialManager instance = null;

    /// <summary>
    /// Asks the service to create a named group for the current UserID and game index, without
    /// checking the login flag. A CreateGroupResult of "1" counts as success; any other value, a
    /// parse exception or a transport failure reports false with a short message.
    /// </summary>
    public void CreateGroup(string GroupName, OnGroupCreated onGroupCreated)
    {
        PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "CreateGroup");
        requestBuilder.AddData("UserName", UserID);
        requestBuilder.AddData("GameID", (GameIndexID).ToString());
        requestBuilder.AddData("GroupName", GroupName);

        PRIDALINHttpClient httpClient2 = new PRIDALINHttpClient(WebServiceURL);
        httpClient2.SendData(requestBuilder.EncodeToBytes());
        httpClient2.GetResponse((www, success) =>
        {
            if (success)
            {
                try
                {
                    string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "CreateGroupResult");
                    if (result == "1")
                    {
                        onGroupCreated("Group created", true);
                    }
                    else
                    {
                        onGroupCreated("Group could not be created", false);
                    }
                }
                catch
                {
                    onGroupCreated("Invalid response from server", false);
                }
            }
            else
            {
                onGroupCreated("Could not connect to Server", false);
            }
        });
    }


    /// <summary>
    /// Posts a feed story through the Facebook SDK only when logged in with a Facebook account; in
    /// every other case it returns without doing anything or reporting back.
    /// </summary>
    public void BragOnFacebook(string message, string linkName)
    {

        if (isLoggedIn)
        {
            if (accountType == Account.Facebook)
            {
                string brag = message;
                // The link points at the app's Facebook canvas URL with a challenge_brag query
                // value holding the Facebook user id, or "guest" when the SDK reports no login.
                FB.Feed(
                    toId: string.Empty,
                    link: "http://apps.facebook.com/" + FB.AppId + "/?challenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "guest"),
                    linkName: linkName,
                    linkCaption: brag,
                    linkDescription: string.Empty,
                    picture: "http://www.friendsmash.com/images/logo_large.jpg",
                    mediaSource: string.Empty,
                    actionName: string.Empty,
                    actionLink: string.Empty,
                    reference: string.Empty,
                    properties: null,
                    callback: null
                    );
            }
        }
    }

    /// <summary>
    /// Sends a Graph API POST to /me/ followed by the given action or object path, with the
    /// friend's user name as the "profile" parameter. It runs only when both the local account and
    /// the friend are Facebook accounts, and it only logs the reply.
    /// </summary>
    public void PostBragStory(PRIDALINUserEnvelope friend, string bragObject)
    {
        if (isLoggedIn)
        {
            if (accountType == Account.Facebook && friend.accountType == Account.Facebook)
            {
                var dict = new Dictionary<string, string>();
                dict["profile"] = friend.UserName;
                FB.API("/me/" + bragObject, Facebook.HttpMethod.POST, delegate (FBResult r)
                {
                    Debug.Log("Result: " + r.Text);
                }, dict);
            }
        }
    }

    /// <summary>
    /// Opens a Facebook app request dialog for Facebook logins. Every other case, including not
    /// being logged in, reports false at once without contacting Facebook.
    /// </summary>
    public void InviteFriends(string title, string message, OnFriendsInviteDone onFriendsInviteDone)
    {
        if (isLoggedIn)
        {
            if (accountType == Account.Facebook)
            {
                FB.AppRequest(message, null, string.Empty, null, 1000, message, title, (result =>
                {
                    if (result.Error == null)
                    {
                        Debug.Log(result.Text);
                        onFriendsInviteDone(true);
                    }
                    else
                    {
                        onFriendsInviteDone(false);
                    }
                }));
            }
            else
            {
                onFriendsInviteDone(false);
            }
        }
        else
        {
            onFriendsInviteDone(false);
        }
    }

    /// <summary>
    /// Starts a coroutine that fills in the envelope's full name, email or profile picture. It does
    /// nothing when not logged in, and the results appear on refClass later rather than through a
    /// callback.
    /// </summary>
    public void LoadEnvelopDataInBackground(PRIDALINUserEnvelope refClass)
    {
        if (isLoggedIn)
        {
            StartCoroutine(_LoadEnvelopDataInBackground(refClass));
        }
    }

    /// <summary>
    /// Adds an envelope for friendId unless one with the same UserName already exists, so the
    /// Facebook and service friend sources can both feed the list without duplicates.
    /// </summary>
    private void AddFriendToLocalList(string friendId)
    {
        for (int i = 0; i < listOfFriends.Count; i++)
        {
            if (listOfFriends[i].UserName == friendId)
            {
                return;
            }
        }

        listOfFriends.Add(new PRIDALINUserEnvelope(friendId));
    }

    /// <summary>
    /// Removes only the first matching entry, which is enough because AddFriendToLocalList never
    /// lets a name appear twice.
    /// </summary>
    private void RemoveFriendFromLocalList(string friendID)
    {
        for (int i = 0; i < listOfFriends.Count; i++)
        {
            if (listOfFriends[i].UserName == friendID)
            {
                listOfFriends.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Checks only the cached listOfFriends, so the answer reflects the last LoadFriendsData or
    /// AddFriend and RemoveFriend result, not the server.
    /// </summary>
    public bool isFriendLocalCheckOnly(string friendID)
    {
        for (int i = 0; i < listOfFriends.Count; i++)
        {
            if (listOfFriends[i].UserName == friendID)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Routes a loaded score to Self when the id is the current user, otherwise to the first friend
    /// with that UserName; an unknown id is ignored.
    /// </summary>
    private void AssignScoresIds(string id, string score)
    {
        if (id == UserID)
        {
            Self.Score = score;
        }
        else
        {
            for (int i = 0; i < listOfFriends.Count; i++)
            {
                if (listOfFriends[i].UserName == id)
                {
                    listOfFriends[i].Score = score;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Fires one score request for the user and one per cached friend; the replies arrive in any
    /// order and each writes its own envelope's Score.
    /// </summary>
    public void RefreshMyAndFriendsScores()
    {
        LoadScoresGeneric(UserID, (score, success) =>
        {
            if (success)
            {
                Self.Score = score;
            }
        });

        for (int i = 0; i < listOfFriends.Count; i++)
        {
            // Copies the name into a per-iteration variable because the callback runs after the
            // loop ends, when reading listOfFriends[i] would use a stale or out-of-range index.
            var _temp = listOfFriends[i].UserName;
            LoadScoresGeneric(_temp, (score, success) =>
            {
                if (success)
                {
                    AssignScoresIds(_temp, score);
                }
            });
        }
    }

    /// <summary>
    /// Stores a score for the current user and game index; a SetScoreByGameIDAndUserNameResult of
    /// "1" is success and anything else, including a parse exception, reports false.
    /// </summary>
    public void UploadScore(string score, OnScoreUploaded onScoreUploaded)
    {
        if (!isLoggedIn)
        {
            onScoreUploaded(false);
            return;
        }

        PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "SetScoreByGameIDAndUserName");
        requestBuilder.AddData("GameID", (GameIndexID).ToString());
        requestBuilder.AddData("UserName", UserID);
        requestBuilder.AddData("Score", score);

        PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
        httpClient.SendData(requestBuilder.EncodeToBytes());
        httpClient.GetResponse((www, success) =>
        {
            try
            {
                if (success)
                {
                    string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "SetScoreByGameIDAndUserNameResult");
                    if (result == "1")
                    {
                        onScoreUploaded(true);
                    }
                    else
                        onScoreUploaded(false);
                }
                else
                {
                    onScoreUploaded(false);
                }
            }
            catch
            {
                onScoreUploaded(false);
            }

            // Disposed after the callback in every branch, so callers must not keep the response
            // object.
            www.Dispose();
        });
    }

    public void LoadScores(OnScoresLoaded onScoresLoaded)
    {
        LoadScoresGeneric(UserID, onScoresLoaded);
    }

    /// <summary>
    /// Loads the stored score of any user for this game; the parameter shadows the UserID field, so
    /// the request uses the name passed in. Not being logged in, transport failure and parse errors
    /// all report a null score with false.
    /// </summary>
    public void LoadScoresGeneric(string UserID, OnScoresLoaded onScoresLoaded)
    {
        if (isLoggedIn)
        {
            PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "GetScoreByGameIDAndUserName");
            requestBuilder.AddData("GameID", (GameIndexID).ToString());
            requestBuilder.AddData("UserName", UserID);

            PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
            httpClient.SendData(requestBuilder.EncodeToBytes());
            httpClient.GetResponse((www, success) =>
            {
                try
                {
                    if (success)
                    {
                        string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "GetScoreByGameIDAndUserNameResult");
                        // The service returns the score wrapped in quotes: a result of "\"1200\""
                        // contains a quote and has length 6, so 1200 is passed on. An unquoted
                        // value or a bare "\"\"" of length 2 counts as no score.
                        if (result.Contains("\"") && result.Length > 2)
                            onScoresLoaded(result.Replace("\"", string.Empty), true);
                        else
                            onScoresLoaded(null, false);
                    }
                    else
                    {
                        onScoresLoaded(null, false);
                    }
                }
                catch
                {
                    onScoresLoaded(null, false);
                }

                www.Dispose();
            });
        }
        else
        {
            onScoresLoaded(null, false);
        }
    }

    /// <summary>
    /// Destroys each friend's profile texture before clearing the list, because Unity textures are
    /// not freed just by dropping the references.
    /// </summary>
    private void ClearAndReleaseFriendsData()
    {
        for (int i = 0; i < listOfFriends.Count; i++)
        {
            Destroy(listOfFriends[i].ProfilePicture);
        }

        Resources.UnloadUnusedAssets();
        listOfFriends.Clear();
    }

    /// <summary>
    /// Reads one page of a Graph API friends reply, adds each "id" to the local list and follows
    /// paging.next by starting another instance of itself. onLoadedFriendsData is raised only by
    /// the last page or by a failed page fetch.
    /// </summary>
    private IEnumerator DecodeJSonFriends(string json)
    {
        var deSerialized = (Dictionary<string, object>)Json.Deserialize(json);
        var listOfIds = (List<object>)deSerialized["data"];


        for (int i = 0; i < listOfIds.Count; i++)
        {
            string id = (string)((Dictionary<string, object>)listOfIds[i])["id"];
            AddFriendToLocalList(id);
        }

        object temp;
        // A reply with no paging object reports false even after its ids have been added.
        if (deSerialized.TryGetValue("paging", out temp))
        {
            var paging = (Dictionary<string, object>)deSerialized["paging"];

            object nextObject;
            if (paging.TryGetValue("next", out nextObject))
            {
                string url = (string)nextObject;
                WWW www = new WWW(url);
                yield return www;

                if (www.error == null)
                {
                    // Each page runs in a new coroutine, so this one ends here and the final
                    // result comes from the last page in the chain.
                    StartCoroutine(DecodeJSonFriends(www.text));
                }
                else
                {
                    if (onLoadedFriendsData != null)
                        onLoadedFriendsData(false);
                }
            }
            else
            {
                if (onLoadedFriendsData != null)
                    onLoadedFriendsData(true);
            }
        }
        else
        {
            if (onLoadedFriendsData != null)
                onLoadedFriendsData(false);
        }
    }

    /// <summary>
    /// Rebuilds listOfFriends for the current account. Facebook logins merge Graph API friends with
    /// the service's friend list, while service logins use only the service list. Other account
    /// types end with an empty list and no callback.
    /// </summary>
    public void LoadFriendsData()
    {
        // Cleared before the login check, so calling this while logged out still empties the
        // cached list and frees its textures.
        ClearAndReleaseFriendsData();

        if (isLoggedIn)
        {
            if (accountType == Account.Facebook)
            {
                FB.API("me/friends?fields=id", Facebook.HttpMethod.GET, (result =>
                {
                    if (result.Error == null)
                    {
                        // Runs alongside the Graph pages; both add through AddFriendToLocalList,
                        // so duplicates are skipped, and only DecodeJSonFriends reports
                        // completion.
                        LoadExtraFriendsData(success =>
                        {
                            //Regardless of success or not move on!
                        });
                        StartCoroutine(DecodeJSonFriends(result.Text));
                    }
                    else
                    {
                        if (onLoadedFriendsData != null)
                            onLoadedFriendsData(false);
                    }
                }), new Dictionary<string, string>());
            }
            else if (accountType == Account.Eltetix)
            {
                LoadExtraFriendsData(success =>
                {
                    if (onLoadedFriendsData != null)
                        onLoadedFriendsData(success);
                });
            }
        }
    }


    /// <summary>
    /// Fetches the service's friend rows for UserID and adds each FriendUserName to the cached
    /// list, then reports true. Transport failures, bad XML and bad JSON report false.
    /// </summary>
    private void LoadExtraFriendsData(OnLoadExtraFriendsData onLoadExtraFriendsData)
    {
        PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "GetAllFriendsByUserName");
        requestBuilder.AddData("UserName", UserID);

        PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
        httpClient.SendData(requestBuilder.EncodeToBytes());
        httpClient.GetResponse((www, success) =>
        {
            if (success)
            {
                try
                {
                    string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "GetAllFriendsByUserNameResult");
                    // This local variable hides the listOfFriends field, so the Clear below
                    // empties only the parsed reply and not the cached friend list.
                    List<object> listOfFriends = (List<object>)Json.Deserialize(result);
                    for (int i = 0; i < listOfFriends.Count; i++)
                    {
                        var friend = (Dictionary<string, object>)listOfFriends[i];
                        string friendID = (string)friend["FriendUserName"];
                        AddFriendToLocalList(friendID);
                        friend.Clear();
                        friend = null;
                    }

                    listOfFriends.Clear();
                    listOfFriends = null;
                    onLoadExtraFriendsData(true);
                }
                catch (Exception exc)
                {
                    print(exc.Message + "\n" + exc.StackTrace);
                    onLoadExtraFriendsData(false);
                }
            }
            else
            {
                onLoadExtraFriendsData(false);
            }
            www.Dispose();
        });

    }

    /// <summary>
    /// Fills an envelope's details by account type: Facebook envelopes get name and picture from
    /// the Graph API, and service envelopes get FullName, Email and a photo from
    /// GetUserDetailsByUserName. profilePictureLoaded is set only when a picture texture is built,
    /// which is what RegisterThirdPartyAccounts waits for.
    /// </summary>
    private IEnumerator _LoadEnvelopDataInBackground(PRIDALINUserEnvelope refClass)
    {
        // Waits a tenth of a second before any request is sent.
        yield return new WaitForSeconds(0.1F);
        if (refClass.accountType == Account.Facebook)
        {
            FB.API(refClass.UserName + "/?fields=picture,name", Facebook.HttpMethod.GET, (result =>
            {
                if (result.Error == null)
                {
                    string response = result.Text;
                    var dTemp = (Dictionary<string, object>)Json.Deserialize(response);
                    refClass.FullName = (string)dTemp["name"];
                    var pictureDict = (Dictionary<string, object>)dTemp["picture"];
                    var data = (Dictionary<string, object>)pictureDict["data"];
                    string url = (string)data["url"];

                    LoadImage(url, (_www) =>
                    {
                        // Replies of two bytes or fewer are treated as no image and leave the
                        // envelope's picture unset.
                        if (_www.error == null && _www.bytes.Length > 2)
                        {
                            // The 1x1 size is only a placeholder; Texture2D.LoadImage resizes the
                            // texture to the decoded PNG or JPG.
                            Texture2D thumbnail = new Texture2D(1, 1, TextureFormat.ARGB32, false);
                            thumbnail.LoadImage(_www.bytes);
                            thumbnail.Apply();
                            _www.Dispose();
                            refClass.ProfilePicture = thumbnail;
                            refClass.profilePictureLoaded = true;
                        }
                    });
                }
            }), new Dictionary<string, string>());
        }
        else if (refClass.accountType == Account.Eltetix)
        {
            PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "GetUserDetailsByUserName");
            requestBuilder.AddData("UserName", refClass.UserName);

            PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
            httpClient.SendData(requestBuilder.EncodeToBytes());
            httpClient.GetResponse((www, success) =>
            {
                if (success)
                {
                    try
                    {
                        string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "GetUserDetailsByUserNameResult");
                        var data = (Dictionary<string, object>)Json.Deserialize(result);
                        string FullName = (string)data["FullName"];
                        string Email = (string)data["Email"];
                        string photoUrl = (string)data["PhotoUrl"];
                        refClass.FullName = FullName;
                        refClass.Email = Email;

                        // The photo is fetched with a second client from the PhotoUrl the service
                        // returned; a failure here leaves the name and email set but the picture
                        // unloaded.
                        PRIDALINHttpClient httpClientImg = new PRIDALINHttpClient(photoUrl);
                        httpClientImg.ContentType = "text/html";
                        httpClientImg.GetResponse((wwwImg, _success) =>
                        {
                            // Replies of five bytes or fewer are treated as no image.
                            if (_success && wwwImg.bytes.Length > 5)
                            {
                                Texture2D thumbnail = new Texture2D(1, 1, TextureFormat.ARGB32, false);
                                thumbnail.LoadImage(wwwImg.bytes);
                                thumbnail.Apply();
                                refClass.ProfilePicture = thumbnail;
                                refClass.profilePictureLoaded = true;
                            }

                            wwwImg.Dispose();
                        });
                    }
                    catch (Exception exc) { print(exc.Message + "\n" + exc.StackTrace); }
                }

                www.Dispose();
            });
        }
    }

    /// <summary>
    /// Downloads the URL in a coroutine and hands the finished WWW to the callback, which then owns
    /// it and must check its error field.
    /// </summary>
    private void LoadImage(string url, ImageLoaded imageLoaded)
    {
        StartCoroutine(_LoadImage(url, imageLoaded));
    }

    private IEnumerator _LoadImage(string url, ImageLoaded imageLoaded)
    {
        WWW www = new WWW(url);
        yield return www;
        imageLoaded(www);
    }

    /// <summary>
    /// Creates a hidden GameObject with this component on first access and keeps it across scene
    /// loads, so later accesses return the same object.
    /// </summary>
    public static PRIDALINMultiplayerSocialManager Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("PRIDALINMultiplayerSocialManager");
                instance = go.AddComponent<PRIDALINMultiplayerSocialManager>();
                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }

    /// <summary>
    /// Marked obsolete with error set to true, so any call to it fails to compile; callers must
    /// pass an OnInitDone.
    /// </summary>
    [Obsolete("Init() is deprecated, please use Init(OnInitDone onInitDone) instead.", true)]
    public void Init()
    {
    }

    /// <summary>
    /// True once any init path, whether fresh, saved or built-in, has set the server addresses.
    /// </summary>
    public static bool isInitDone { get { return _isInitDone; } }

    public static string MasterServerAddress { get { return _MasterServerAddress; } }
    public static string FacilitatorAddress { get { return _FacilitatorAddress; } }

    /// <summary>
    /// Read by score and group requests; it is 0 until InitCoroutine sets it.
    /// </summary>
    public int GameIndexID
    {
        get
        {
            return _GameIndexID;
        }
    }

    /// <summary>
    /// Asks the service for server details and waits for the callbacks by polling two flags each
    /// frame. If the fresh lookup fails it uses the saved or built-in addresses, calls onInitDone
    /// with that mode, then restarts itself after 5 to 7 seconds. Because of this, onInitDone can
    /// run several times, for example HardCoded first and New after a later retry succeeds.
    /// </summary>
    private IEnumerator InitCoroutine(OnInitDone onInitDone)
    {
        PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "ServerDetails");
        PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
        httpClient.SendData(requestBuilder.EncodeToBytes());

        // Written only from the HTTP callbacks and read by the polling loop below, which is how
        // the coroutine learns the outcome.
        bool newLookUpFailed = false;
        bool lookUpDone = false;

        httpClient.GetResponse((www, success) =>
        {
            if (success)
            {
                try
                {
                    // The result holds the two addresses separated by a newline, with quotes
                    // removed before splitting.
                    string json = PRIDALINRequestBuilder.GetXMLResult(www.text, "ServerDetailsResult");
                    json = json.Replace("\"", string.Empty);
                    // For a result of "m:1\nf:2" the master address is "m:1" and the facilitator
                    // "f:2". A reply with no newline makes addresses[1] throw, and the outer catch
                    // treats that as a failed lookup.
                    string[] addresses = json.Split(new string[] { "\n" }, StringSplitOptions.None);
                    _MasterServerAddress = addresses[0];
                    _FacilitatorAddress = addresses[1];
                    // Saved so a later failed lookup can fall back to LastSaved instead of the
                    // built-in pair.
                    PlayerPrefsX.SetString("ServerDetails", json);
                    PlayerPrefsX.Save();

                    // The game index is looked up by name only when none is saved. If no GameName
                    // matches GameID, the index stays 0, nothing is saved and the next init
                    // repeats the lookup, yet onInitDone still reports New.
                    if (!PlayerPrefs.HasKey("GameIndexID"))
                    {
                        PRIDALINRequestBuilder requestBuilderForGameIndex = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "GetAllGame");
                        PRIDALINHttpClient httpClientForGameIndex = new PRIDALINHttpClient(WebServiceURL);
                        httpClientForGameIndex.SendData(requestBuilderForGameIndex.EncodeToBytes());

                        httpClientForGameIndex.GetResponse((wwwForGameIndex, success2) =>
                        {
                            if (success2)
                            {
                                try
                                {
                                    string result = PRIDALINRequestBuilder.GetXMLResult(wwwForGameIndex.text, "GetAllGameResult");
                                    List<object> listOfGames = (List<object>)Json.Deserialize(result);
                                    bool found = false;
                                    // Stops at the first game whose GameName equals GameID; GameID
                                    // may load a text asset on each read inside this loop.
                                    for (int i = 0; i < listOfGames.Count && !found; i++)
                                    {
                                        var temp = (Dictionary<string, object>)listOfGames[i];
                                        if ((string)temp["GameName"] == GameID)
                                        {
                                            _GameIndexID = int.Parse(temp["GameID"].ToString());
                                            PlayerPrefs.SetInt("GameIndexID", _GameIndexID);
                                            PlayerPrefs.Save();
                                            found = true;
                                        }
                                    }

                                    // A failure in this inner request sets both flags, so the
                                    // polling loop ends and the fallback path below still runs.
                                    onInitDone(ServerLookUpMode.New);
                                    if (onServerDataChanged != null)
                                    {
                                        onServerDataChanged(ServerLookUpMode.New);
                                    }
                                }
                                catch
                                {
                                    newLookUpFailed = true;
                                }
                            }
                            else
                            {
                                newLookUpFailed = true;
                            }

                            wwwForGameIndex.Dispose();

                            _isInitDone = true;
                            lookUpDone = true;
                            httpClientForGameIndex = null;
                            requestBuilderForGameIndex = null;
                        });
                    }
                    else
                    {
                        // With a saved index only the addresses come from the network, and init
                        // finishes inside the first callback.
                        _GameIndexID = PlayerPrefs.GetInt("GameIndexID");
                        _isInitDone = true;
                        lookUpDone = true;
                        onInitDone(ServerLookUpMode.New);
                        if (onServerDataChanged != null)
                        {
                            onServerDataChanged(ServerLookUpMode.New);
                        }
                    }
                }
                catch
                {
                    newLookUpFailed = true;
                }
            }
            else
            {
                newLookUpFailed = true;
            }
        });

        // Yields one frame at a time until a callback sets either flag; a request that never calls
        // back keeps this loop waiting.
        while (!lookUpDone && !newLookUpFailed)
        {
            yield return null;
        }

        // Fallback order: the copy saved by an earlier successful lookup, then the built-in
        // addresses when no readable copy exists.
        if (newLookUpFailed)
        {
            bool useHardCoded = false;

            if (PlayerPrefs.HasKey("ServerDetails"))
            {
                string localCopy = string.Empty;
                // The saved text was stored after quote removal, so splitting it on the newline
                // gives the same two addresses as a fresh reply.
                if (PlayerPrefsX.GetString("ServerDetails", out localCopy))
                {
                    string[] addresses = localCopy.Split(new string[] { "\n" }, StringSplitOptions.None);
                    _MasterServerAddress = addresses[0];
                    _FacilitatorAddress = addresses[1];
                    _isInitDone = true;
                    onInitDone(ServerLookUpMode.LastSaved);
                    if (onServerDataChanged != null)
                    {
                        onServerDataChanged(ServerLookUpMode.LastSaved);
                    }
                }
                else
                {
                    useHardCoded = true;
                }
            }
            else
            {
                useHardCoded = true;
            }

            // Marks init done with the built-in master and facilitator addresses so callers can
            // still proceed offline.
            if (useHardCoded)
            {
                _MasterServerAddress = "203.0.113.10:23466";
                _FacilitatorAddress = "203.0.113.10:50005";
                _isInitDone = true;
                onInitDone(ServerLookUpMode.HardCoded);
                if (onServerDataChanged != null)
                {
                    onServerDataChanged(ServerLookUpMode.HardCoded);
                }
            }

            // A saved game index is restored even on failure, so score requests do not fall back
            // to index 0 after a first successful run.
            if (PlayerPrefs.HasKey("GameIndexID"))
            {
                _GameIndexID = PlayerPrefs.GetInt("GameIndexID");
            }
        }

        httpClient = null;
        requestBuilder = null;

        // Only the failure path retries; a successful lookup ends the coroutine here.
        if (newLookUpFailed)
        {
            // The retry delay is picked at random between 5 and 7 seconds for each attempt.
            yield return new WaitForSeconds(UnityEngine.Random.Range(5F, 7F));
            StartCoroutine(InitCoroutine(onInitDone));
        }
    }

    /// <summary>
    /// While _GameID is null this loads the text of the Resources asset PRIDALIN/Bundle on every
    /// read and returns it as the game name.
    /// </summary>
    public string GameID
    {
        get
        {
            if (_GameID == null)
            {
                return Resources.Load<TextAsset>("PRIDALIN/Bundle").text;
            }
            else
            {
                return _GameID;
            }
        }
    }

    /// <summary>
    /// Starts the init coroutine on this component; the callback runs after the web request,
    /// possibly more than once.
    /// </summary>
    public void Init(OnInitDone onInitDone)
    {
        StartCoroutine(InitCoroutine(onInitDone));
    }

    /// <summary>
    /// Starts the Facebook SDK when the component starts and forwards its init-complete and
    /// hide-Unity events to the optional delegates.
    /// </summary>
    void Start()
    {
        FB.Init(() => 
        {
            if (onFBInitComplete != null)
            {
                onFBInitComplete();
            }
        },(isUnityShown) => 
        {
            if (onFBHideUnity != null)
            {
                onFBHideUnity(isUnityShown);
            }
        });
    }

    /// <summary>
    /// Registers a user with the service. The password matters only for service accounts, and
    /// imageBase64 carries a base64 PNG or an empty string. Success is decided by searching the raw
    /// reply text, and exceptions while building the request are reported through the callback
    /// rather than thrown.
    /// </summary>
    public void UserRegistration(string userName, string fullName, string email, string imageBase64, string password, Account type, OnRegistrationComplete onRegistrationComplete)
    {
        try
        {
            PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "UserRegistration");
            requestBuilder.AddData("UserName", userName);
            requestBuilder.AddData("FullName", fullName);
            requestBuilder.AddData("Email", email);
            requestBuilder.AddData("Password", password);//only required for eltetix
            requestBuilder.AddData("ProfilePhoto", imageBase64);
            requestBuilder.AddData("AccountType", ((int)type).ToString());

            byte[] data = requestBuilder.EncodeToBytes();
            PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
            httpClient.SendData(data);
            httpClient.GetResponse((www, success) =>
            {
                if (success)
                {
                    // Any reply whose text does not contain this element with a value starting
                    // with 1 is reported as a name or email clash.
                    if (www.text.Contains("<UserRegistrationResult>1"))
                    {
                        onRegistrationComplete(www.text, true);
                    }
                    else
                    {
                        onRegistrationComplete("Username or email already in use.", false);
                    }
                }
                else
                {
                    onRegistrationComplete(www.error, false);
                }
            });
        }
        catch (Exception exc)
        {
            onRegistrationComplete(exc.Message, false);
        }
    }

    /// <summary>
    /// Shortcut for service accounts: no profile photo and AccountType set to Eltetix.
    /// </summary>
    public void UserRegistration(string userName, string fullName, string email, string password, OnRegistrationComplete onRegistrationComplete)
    {
        UserRegistration(userName, fullName, email, string.Empty, password, Account.Eltetix, onRegistrationComplete);
    }

    /// <summary>
    /// Polls once a second until Self's profile picture is marked loaded, then registers Self with
    /// the service using that picture as PNG. The flag is set in this class only by
    /// _LoadEnvelopDataInBackground, so the loop keeps waiting until that runs for Self.
    /// </summary>
    private IEnumerator RegisterThirdPartyAccounts()
    {
        while (!Self.profilePictureLoaded)
        {
            yield return new WaitForSeconds(1F);
        }
        // The registration result is ignored.
        UserRegistration(Self.UserName, Self.FullName, string.Empty, Convert.ToBase64String(Self.ProfilePicture.EncodeToPNG()), string.Empty, Self.accountType,
        (message, success) =>
        {
        });
    }

    /// <summary>
    /// Records the requested account type and user name, then starts the matching login. Results
    /// arrive through onLoginSuccessfully or onLoginFailed. Guest selects the account type without
    /// logging in, so isLoggedIn stays false.
    /// </summary>
    public void Login(Account account, string userName = null, string password = null)
    {
        // Kept in a field because the service-login callback reads it later to set UserID.
        enteredUserID = userName;
        accountType = account;

        if (account == Account.Facebook)
        {
            FB.Login("email,user_friends,user_games_activity,publish_actions", (result =>
            {
                if (result.Error != null)
                {
                    if (onLoginFailed != null)
                        onLoginFailed(result.Error);
                }
                else if (FB.IsLoggedIn)
                {
                    // UserID, the logged-in flag and Self are set inside this listener check, so
                    // onLoginSuccessfully must be assigned before Login is called or the session
                    // stays logged out.
                    if (onLoginSuccessfully != null)
                    {
                        UserID = FB.UserId;
                        _isLoggedIn = true;

                        Self = new PRIDALINUserEnvelope(UserID);
                        onLoginSuccessfully();
                        LoadFriendsData();
                        StartCoroutine(RegisterThirdPartyAccounts());

                    }
                    else
                    {
                        UnityEngine.Debug.LogError("No listener set for 'OnLoginSuccessfully'! ");
                    }
                }
            }));
        }
        else if (account == Account.Eltetix)
        {
            // Same rule as the Facebook branch: without a success listener the login reply is only
            // logged as an error and no session state is set.
            LoginElteTix(userName, password, (response, success) =>
            {
                if (!success)
                {
                    if (onLoginFailed != null)
                        onLoginFailed(response);
                }
                else if (onLoginSuccessfully != null)
                {
                    UserID = enteredUserID;
                    enteredUserPassword = string.Empty;
                    _isLoggedIn = true;
                    Self = new PRIDALINUserEnvelope(UserID);
                    onLoginSuccessfully();
                    LoadFriendsData();
                }
                else
                {
                    UnityEngine.Debug.LogError("No listener set for 'OnLoginSuccessfully'! ");
                }
            });
        }
        else if (account == Account.Guest)
        {
        }
    }

    /// <summary>
    /// Wrapper that forwards to ActualLoginElteTix unchanged.
    /// </summary>
    private void LoginElteTix(string username, string password, OnEltetixLoginComplete onEltetixLoginComplete)
    {
        ActualLoginElteTix(username, password, onEltetixLoginComplete);
    }

    /// <summary>
    /// Sends the user name and password as MultiplayerLogin and treats the reply as success only if
    /// its raw text contains a true result element. On failure the callback gets a fixed message
    /// for rejected credentials or the WWW error text.
    /// </summary>
    private void ActualLoginElteTix(string username, string password, OnEltetixLoginComplete onEltetixLoginComplete)
    {
        PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "MultiplayerLogin");
        requestBuilder.AddData("UserName", username);
        requestBuilder.AddData("AuthKey", password);

        PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
        httpClient.SendData(requestBuilder.EncodeToBytes());
        httpClient.GetResponse((www, success) =>
        {
            if (www.error == null)
            {
                if (www.text.Contains(@"<MultiplayerLoginResult>true"))
                {
                    onEltetixLoginComplete(www.text, true);
                }
                else
                {
                    onEltetixLoginComplete("Invalid username or password", false);
                }
            }
            else
            {
                onEltetixLoginComplete(www.error, false);
            }
            www.Dispose();
        });
    }

    /// <summary>
    /// Asks the service to start a password reset for an email address; only a ForgotPasswordResult
    /// of "true" counts as sent.
    /// </summary>
    public void SendPasswordResetRequest(string Email, OnResetRequestSent onResetRequestSent)
    {
        PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "ForgotPassword");
        requestBuilder.AddData("Email", Email);

        PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
        httpClient.SendData(requestBuilder.EncodeToBytes());
        httpClient.GetResponse((www, success) =>
        {
            if (success)
            {
                try
                {
                    string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "ForgotPasswordResult");
                    // Compared case-sensitively, so a result of "True" reports false.
                    if (result == "true")
                        onResetRequestSent(true);
                    else
                        onResetRequestSent(false);
                }
                catch
                {
                    onResetRequestSent(false);
                }
            }
            else
            {
                //server error
                onResetRequestSent(false);
            }
        });
    }

    public void ChangePassword(string newpassword, string verificationCode, OnChangePasswordDone onChangePasswordDone)
    {

    }

    public void ChangePassword(string newpassword, OnChangePasswordDone onChangePasswordDone)
    {
        if (isLoggedIn && accountType == Account.Eltetix)
        {
        }
    }

    /// <summary>
    /// Produces a new 100x100 ARGB32 copy of any size texture by bilinear sampling; the source must
    /// be readable, and the caller owns and must Destroy the result.
    /// </summary>
    private Texture2D ReSize(Texture2D texture)
    {
        Texture2D temp = new Texture2D(100, 100, TextureFormat.ARGB32, false);
        for (int i = 0; i < 100; i++)
        {
            for (int j = 0; j < 100; j++)
            {
                // Sample coordinates run from 0.00 to 0.99 in steps of 0.01, so pixel (50, 50)
                // reads the source at its centre (0.5, 0.5).
                temp.SetPixel(i, j, texture.GetPixelBilinear(i * 0.01f, j * 0.01f));
            }
        }

        // Keeps the texture readable so EncodeToPNG can run on it afterwards.
        temp.Apply(true, false);

        return temp;
    }

    /// <summary>
    /// Adds a friend on the service for the current user, with no request when the cached list
    /// already has the name. On a "1" result the caller is told before the name is added locally,
    /// so the callback still sees the old list.
    /// </summary>
    public void AddFriend(string userNameOfFriend, OnFriendAdded onFriendAdded)
    {
        if (isLoggedIn)
        {
            // Being in the cached list counts as success without asking the server.
            if (isFriendLocalCheckOnly(userNameOfFriend))
            {
                onFriendAdded(true);
                return;
            }

            PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "AddFriend");
            requestBuilder.AddData("Username", UserID);
            requestBuilder.AddData("FriendUserName", userNameOfFriend);

            PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
            httpClient.SendData(requestBuilder.EncodeToBytes());
            httpClient.GetResponse((www, success) =>
            {
                if (success)
                {
                    try
                    {
                        string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "AddFriendResult");
                        if (result == "1")
                        {
                            onFriendAdded(true);
                            AddFriendToLocalList(userNameOfFriend);
                        }
                        else
                        {
                            onFriendAdded(false);
                        }
                    }
                    catch
                    {
                        onFriendAdded(false);
                    }
                }
                else
                {
                    onFriendAdded(false);
                }

                www.Dispose();
            });

            httpClient = null;
            requestBuilder = null;
            GC.Collect();
        }
        else
        {
            onFriendAdded(false);
        }
    }

    /// <summary>
    /// Removes a friend on the service, but only when the cached list contains the name; otherwise
    /// it reports false without a request. The local entry is dropped after the callback on a "1"
    /// result.
    /// </summary>
    public void RemoveFriend(string userNameOfFriend, OnFriendRemoved onFriendRemoved)
    {
        if (isLoggedIn)
        {
            if (isFriendLocalCheckOnly(userNameOfFriend))
            {
                PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "RemoveFriend");
                requestBuilder.AddData("UserName", UserID);
                requestBuilder.AddData("FriendUserName", userNameOfFriend);

                PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
                httpClient.SendData(requestBuilder.EncodeToBytes());
                httpClient.GetResponse((www, success) =>
                {
                    if (success)
                    {
                        try
                        {
                            string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "RemoveFriendResult");
                            if (result == "1")
                            {
                                onFriendRemoved(true);
                                RemoveFriendFromLocalList(userNameOfFriend);
                            }
                            else
                            {
                                onFriendRemoved(false);
                            }
                        }
                        catch
                        {
                            onFriendRemoved(false);
                        }
                    }
                    else
                    {
                        onFriendRemoved(false);
                    }

                    www.Dispose();
                });

                httpClient = null;
                requestBuilder = null;
                GC.Collect();
            }
            else
            {
                onFriendRemoved(false);
            }
        }
        else
        {
            onFriendRemoved(false);
        }
    }

    /// <summary>
    /// Uploads a 100x100 PNG of the given texture as the profile photo, only for logged-in service
    /// accounts. Other account types and logged-out calls report a message with false.
    /// </summary>
    public void UploadPhoto(Texture2D photo, OnPhotoUploaded onPhotoUploaded)
    {
        if (isLoggedIn)
        {
            if (accountType == Account.Eltetix)
            {
                // Shrinking to 100x100 first caps the size of the base64 string placed in the
                // request body.
                Texture2D resized = ReSize(photo);
                string encodedPngString = Convert.ToBase64String(resized.EncodeToPNG());
                Destroy(resized);
                Resources.UnloadUnusedAssets();

                PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "UploadProfilePhoto");
                requestBuilder.AddData("UserName", UserID);
                requestBuilder.AddData("ProfilePhoto", encodedPngString);

                PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
                httpClient.SendData(requestBuilder.EncodeToBytes());
                httpClient.GetResponse((www, success) =>
                {
                    if (success)
                    {
                        try
                        {
                            string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "UploadProfilePhotoResult");
                            if (result == "1")
                            {
                                onPhotoUploaded(www.text, true);
                                // Self is replaced with a fresh envelope for the same UserID, so
                                // its previously loaded name, email, picture and score are dropped
                                // and must be loaded again.
                                Self = new PRIDALINUserEnvelope(UserID);
                            }
                            else
                            {
                                onPhotoUploaded(www.text, false);
                            }
                        }
                        catch
                        {
                            onPhotoUploaded(www.text, false);
                        }
                    }
                    else
                    {
                        onPhotoUploaded(www.error, false);
                    }

                    www.Dispose();
                });

                httpClient = null;
                requestBuilder = null;
                GC.Collect();
            }
            else
            {
                Debug.Log("Photo Upload is only Available for ElteTix Account");
                onPhotoUploaded("Photo Upload is only Available for ElteTix Account", false);
            }
        }
        else
        {
            onPhotoUploaded("Not Logged in", false);
        }
    }

    /// <summary>
    /// Searches service users matching the query and returns only those the server marks as not yet
    /// friends, each with UserName and FullName set. A null array means failure, while an empty
    /// array means no matches.
    /// </summary>
    public void SearchUsers(string searchQuery, OnReceivedSearchUsersResult onReceivedSearchUsersResult)
    {
        if (isLoggedIn)
        {
            PRIDALINRequestBuilder requestBuilder = new PRIDALINRequestBuilder(PRIDALINRequestBuilder.Format.XML, "GetUsersForFriendList");
            requestBuilder.AddData("UserName", UserID);
            requestBuilder.AddData("UserNameForFriend", searchQuery);

            PRIDALINHttpClient httpClient = new PRIDALINHttpClient(WebServiceURL);
            httpClient.SendData(requestBuilder.EncodeToBytes());

            httpClient.GetResponse((www, success) =>
            {
                if (success)
                {
                    try
                    {
                        string result = PRIDALINRequestBuilder.GetXMLResult(www.text, "GetUsersForFriendListResult");
                        List<object> listOfUsers = (List<object>)Json.Deserialize(result);
                        List<PRIDALINUserEnvelope> users = new List<PRIDALINUserEnvelope>();
                        for (int i = 0; i < listOfUsers.Count; i++)
                        {
                            var user = (Dictionary<string, object>)listOfUsers[i];
                            string userName = (string)user["UserName"];
                            // Parsed through ToString so the JSON value works whether it arrived
                            // as a boolean or as text such as "True".
                            bool isFriend = bool.Parse(user["IsFriend"].ToString());
                            if (!isFriend)
                            {
                                PRIDALINUserEnvelope envelope = new PRIDALINUserEnvelope(userName);
                                envelope.FullName = (string)user["FullName"];

                                users.Add(envelope);
                            }
                            user.Clear();
                            user = null;
                        }

                        onReceivedSearchUsersResult(users.ToArray());
                        users.Clear();
                        users = null;
                        listOfUsers.Clear();
                        listOfUsers = null;
                        GC.Collect();
                    }
                    catch (Exception exc)
                    {
                        print(exc.Message + "\n" + exc.StackTrace);
                        onReceivedSearchUsersResult(null);
                    }
                }
                else
                {
                    onReceivedSearchUsersResult(null);
                }

            });

            httpClient = null;
            requestBuilder = null;
        }
        else
        {
            onReceivedSearchUsersResult(null);
        }
    }

    /// <summary>
    /// Set only by a successful Login and cleared by Logout; most public calls here check it before
    /// sending anything.
    /// </summary>
    public bool isLoggedIn { get { return _isLoggedIn; } }

    /// <summary>
    /// Clears the login flag and UserID and signs out of Facebook for Facebook accounts; Self and
    /// listOfFriends keep their contents until the next login or friend load replaces them.
    /// </summary>
    public void Logout()
    {
        _isLoggedIn = false;
        if (accountType == Account.Facebook)
        {
            FB.Logout();
        }

        UserID = string.Empty;
    }
}
