/*
 * Saves the tagged placed pieces of a level under a typed name in two forms: PlayerPrefs records
 * for local reloading, and a binary string-array file that is posted to a web server. It rebuilds
 * buildings from either source as cube primitives with rigidbodies. Saving also downloads a shared
 * list of building names, appends the new name and uploads the list again; those two coroutines
 * coordinate through dlEnded, so the upload waits until the name has been written. Loading online
 * first downloads the building file into persistentDataPath and then parses it. A separate
 * coroutine fetches the name list and lays out one button per name.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class saveBuilding : MonoBehaviour
{

    //GameObject
    public GameObject debugText;
    public GameObject debugText2;
    public GameObject buildingListPanel;
    public GameObject buildingListElementPanel;
    public GameObject loadingAnim;
    /// <summary>
    /// Filled by saveButton with every object tagged "placed" at the moment of saving.
    /// </summary>
    private GameObject[] buildingElements;

    //string variables
    private string[] elementInfoArray;
    private string[] files;
    private string savePath;
    /// <summary>
    /// Both the building file and the name list are posted here; only the file name given in the
    /// form tells them apart.
    /// </summary>
    private string uploadURL = "http://www.towerbuilds.example/incoming/upload.php";
    /// <summary>
    /// The building name and ".bin" are appended to this, and it ends with the same "building|"
    /// prefix that UploadFileCo gives the uploaded file name.
    /// </summary>
    private string downloadURL = "http://www.towerbuilds.example/incoming/buildings/building|"; //your web address of uploaded file
    private string nameListURL = "http://www.towerbuilds.example/incoming/buildings/buildingNameList.bin"; //your web address of uploaded file

    //private List variables
    private List<string> buildingNameList = new List<string>();

    //bool flags
    private bool dlEnded;

    //int variables
    private int downloadedListSize;
    private int uploadingListSize;
    /// <summary>
    /// Vertical spacing in pixels between list buttons, also used to size the scroll panel.
    /// </summary>
    private int buttonCap;

    void Start()
    {
        // Any debugText2 assigned in the inspector is replaced by the scene object of that name.
        debugText2 = GameObject.Find("debugText2");
        savePath = Application.persistentDataPath;
        dlEnded = false;
    }

    void Update()
    {
    }

    public void save()
    {
        UIHandler.savePanel.SetActive(true);
        UIHandler.loadPanel.SetActive(false);
    }

    /// <summary>
    /// Buttons are built from the stored slot names before the load panel is shown.
    /// </summary>
    public void load()
    {
        createBuildingListButton();
        UIHandler.savePanel.SetActive(false);
        UIHandler.loadPanel.SetActive(true);
    }


    public void saveButton()
    {
        // The typed name takes a free slot before any element is written, so it is listed even if
        // the file write below fails.
        saveBuildingList();
        //get the name of the building from the input text box
        string name = GameObject.Find("BuildingSaveName").GetComponent<Text>().text;
        // find all placed building elements in the level
        buildingElements = GameObject.FindGameObjectsWithTag("placed"); 
       
        elementInfoArray = new string[buildingElements.Length];
        //this is the main save loop
        for (int i = 0; i < buildingElements.Length; i++)
        {
            // store string information about the position, size and material in the format of -> buildingName|elementName|posX|posY|posZ|sizeX|sizeY|sizeZ|MaterialName
            Vector3 elementPos = buildingElements[i].transform.position;
            // The local record formats numbers with the current culture, and loadButton parses
            // them back with the same culture. Example: "Tower|element0|1.5|0|2|1|1|1|Brick
            // (Instance)".
            string stringToSave = name + "|" + "element" + i + "|" + elementPos.x + "|" + elementPos.y + "|" + elementPos.z +"|"+ buildingElements[i].GetComponent<MeshRenderer>().bounds.size.x+"|"+ buildingElements[i].GetComponent<MeshRenderer>().bounds.size.y+"|"+ buildingElements[i].GetComponent<MeshRenderer>().bounds.size.z+"|" + buildingElements[i].GetComponent<MeshRenderer>().material.name;
            // Each element gets its own key, such as "Towerelement0", which loadButton rebuilds
            // from the name and index.
            PlayerPrefs.SetString(name + "element" + i, stringToSave);
            
            // Invariant formatting keeps the decimal point as "." on any device, matching the
            // invariant parse in loadOnlineButtonInnerVoid; the tenth field, the user name, is not
            // read by either loader.
            elementInfoArray[i] = name + "|" + "element" + i + "|" + elementPos.x.ToString(CultureInfo.InvariantCulture) + "|" + elementPos.y.ToString(CultureInfo.InvariantCulture) + "|" + elementPos.z.ToString(CultureInfo.InvariantCulture) +"|" +buildingElements[i].GetComponent<MeshRenderer>().bounds.size.x.ToString(CultureInfo.InvariantCulture)+"|"+ buildingElements[i].GetComponent<MeshRenderer>().bounds.size.y.ToString(CultureInfo.InvariantCulture)+"|"+ buildingElements[i].GetComponent<MeshRenderer>().bounds.size.z.ToString(CultureInfo.InvariantCulture)+"|"+ buildingElements[i].GetComponent<MeshRenderer>().material.name+"|"+Social.localUser.userName;

        }
        int buildingElementsLenght = buildingElements.Length;
        // loadButton reads this count to know how many element keys to fetch; it is 0 when nothing
        // is tagged.
        PlayerPrefs.SetInt(name + "elementNumber", buildingElementsLenght);
       

        // A write failure is shown in debugText, but the list update and upload below still run.
        try
        {
            binarySerialization.WriteToBinaryFile(savePath + "/" + name + ".bin", elementInfoArray, false);

        }
        catch (Exception e)
        {
            debugText.GetComponent<Text>().text = e.Message;
        }
        addBuildingNameToList(name);
        // The upload reads the file written above, so it must come after the write.
        UploadFile(uploadURL, name);
        UIHandler.savePanel.SetActive(false);
        UIHandler.loadPanel.SetActive(false);
    }
    public void loadButton(Text buildingButtonName)
    {
        string buildingName = buildingButtonName.text;
        // GetInt returns 0 for a name with no saved count, and then nothing is spawned.
        int elementNumber = PlayerPrefs.GetInt(buildingName + "elementNumber");
        for (int i = 0; i < elementNumber; i++)
        {
            string stringToLoad = PlayerPrefs.GetString(buildingName + "element" + i);
            string[] files = stringToLoad.Split(new Char[] { '|' });
            
            // Fields 2 to 4 are position and 5 to 7 are the bounds size, which is applied as the
            // cube's local scale.
            Vector3 pos = new Vector3((float)Double.Parse(files[2]), (float)Double.Parse(files[3]), (float)Double.Parse(files[4]));
            Vector3 size = new Vector3((float)Double.Parse(files[5]), (float)Double.Parse(files[6]), (float)Double.Parse(files[7]));
            GameObject buildingElement = GameObject.CreatePrimitive(PrimitiveType.Cube);
            buildingElement.transform.position = pos;
            buildingElement.transform.localScale = size;
            buildingElement.AddComponent<Rigidbody>();
            // Splitting on a space turns "Brick (Instance)" into "Brick", which is the name looked
            // up in Resources; the cast gives null if no such Material exists.
            buildingElement.GetComponent<MeshRenderer>().material = Resources.Load(files[8].Split(' ')[0], typeof(Material)) as Material;
        }
        UIHandler.savePanel.SetActive(false);
        UIHandler.loadPanel.SetActive(false);

    }
    public void loadOnlineButton(Text buildingButtonName)
    {
        string buildingName = buildingButtonName.text;
        // The same escaped name is also used for the local file, so "My Tower" is stored as
        // "My%20Tower.bin".
        string correctedBuildingName = buildingName.Replace(" ", "%20");
        StartCoroutine(loadOnlineButtonInnerVoid(correctedBuildingName));
    }
    IEnumerator loadOnlineButtonInnerVoid(string correctedBuildingName)
    {
        UIHandler.loadingAnimPanel.SetActive(true);
        // If starting the download throws, download stays null, and yielding null waits only one
        // frame before the read is tried.
        Coroutine download = null;
        try
        {
        download = downloadFile(downloadURL, correctedBuildingName);
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
        // Yielding the Coroutine handle suspends until downloadFileCo has finished and written the
        // file.
        yield return download;
        UIHandler.loadingAnimPanel.SetActive(false);
        try
        {
            // Path.GetFileName matches the path that downloadFileCo wrote to, so the file just
            // downloaded is the one read.
            elementInfoArray = binarySerialization.ReadFromBinaryFile<string[]>(Application.persistentDataPath + "/" + Path.GetFileName(correctedBuildingName) + ".bin");
        }
        catch (Exception ex)
        {
            print(ex.Message);
            // Nothing is spawned and the loading panel stays hidden if the file cannot be read.
            yield break;
        }
        for (int i = 0; i < elementInfoArray.Length; i++)
        {
            string[] files = elementInfoArray[i].Split(new Char[] { '|' });

            // Parsed with the invariant culture to match the format used when saveButton built the
            // record.
            Vector3 pos = new Vector3((float)Double.Parse(files[2], CultureInfo.InvariantCulture), (float)Double.Parse(files[3], CultureInfo.InvariantCulture), (float)Double.Parse(files[4], CultureInfo.InvariantCulture));
            Vector3 size = new Vector3((float)Double.Parse(files[5], CultureInfo.InvariantCulture), (float)Double.Parse(files[6], CultureInfo.InvariantCulture), (float)Double.Parse(files[7], CultureInfo.InvariantCulture));
            GameObject buildingElement = GameObject.CreatePrimitive(PrimitiveType.Cube);
            buildingElement.transform.position = pos;
            buildingElement.transform.localScale = size;
            buildingElement.AddComponent<Rigidbody>();
            buildingElement.GetComponent<MeshRenderer>().material = Resources.Load(files[8].Split(' ')[0], typeof(Material)) as Material;

        }
        UIHandler.savePanel.SetActive(false);
        UIHandler.loadPanel.SetActive(false);
        GameObject[] buildingButtons;
        // The online name buttons are removed and their panel hidden once the building has been
        // placed.
        buildingButtons = GameObject.FindGameObjectsWithTag("buildingButton");
        for (int i = 0; i < buildingButtons.Length; i++)
        {
            Destroy(buildingButtons[i]);
        }
        UIHandler.buildingListPanel.SetActive(false);
    }
    public void cancel()
    {
        UIHandler.savePanel.SetActive(false);
        UIHandler.loadPanel.SetActive(false);
    }
    public void saveBuildingList()
    {
        // Only ten slots, Building0 to Building9, exist; the first free slot takes the name, and
        // when all ten are used the name is not stored. Saving the same name twice fills two
        // slots.
        for (int i = 0; i < 10; i++)
        {
            if (!(PlayerPrefs.HasKey("Building" + i)))
            {
                PlayerPrefs.SetString("Building" + i, GameObject.Find("BuildingSaveName").GetComponent<Text>().text);
                break;
            }
        }
    }
    public void createBuildingListButton()
    {
        for (int i = 0; i < 10; i++)
        {
            if (PlayerPrefs.HasKey("Building" + i))
            {
                GameObject buildingListButton = Instantiate(Resources.Load("buildingListButton"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                buildingListButton.GetComponent<RectTransform>().parent = UIHandler.loadPanel.transform;
                buildingListButton.transform.Find("Text").GetComponent<Text>().text = PlayerPrefs.GetString("Building" + i);
                // Position follows the slot index, not the count shown: slot 2 lands at -75 - 2*30
                // = -135, and empty slots leave gaps.
                buildingListButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -75 - ((i) * 30));

            }
        }

    }
    IEnumerator UploadFileCo(string uploadURL, string buildingName)
    {

        WWW localFile = new WWW("file:///" + Application.persistentDataPath + "/" + buildingName + ".bin");
        yield return localFile;
        if (localFile.error != null)
        {
            Debug.Log("Error during upload: " + localFile.error);
            yield break;
        }
        WWWForm postForm = new WWWForm();
        // The form field "theFile" carries the bytes under the file name "building|<name>.bin";
        // the server's reply text is logged.
        postForm.AddBinaryData("theFile", localFile.bytes, "building|" + buildingName + ".bin", "application/macbinary");
        WWW upload = new WWW(uploadURL, postForm);
        yield return upload;
        if (upload.error == null)
        {
            Debug.Log(upload.text);
        }
        else
        {
            Debug.Log("Error during upload: " + upload.error);
        }
    }



    IEnumerator downloadFileCo(string downloadURL, string buildingName)
    {
        // The request URL is downloadURL + name + ".bin"; on error the coroutine stops without
        // writing any file.
        WWW localFile = new WWW(downloadURL + buildingName +".bin");
        yield return localFile;
        if (localFile.error != null)
        {
            print("Error during download: " + localFile.error);
            yield break;
        }
        byte[] fileBytes = localFile.bytes;
        try
        {
            System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + Path.GetFileName(buildingName) + ".bin" , fileBytes);
            
        } catch (Exception ex)
        {
            print(ex.Message);
        }
    }

    /// <summary>
    /// Fetches the shared list, stores and reads it, then after two seconds appends buildingName
    /// and rewrites the local file. If the read fails, the previous buildingNameList contents get
    /// the name appended instead.
    /// </summary>
    IEnumerator downloadBuildingNameListCo(string downloadURL, string buildingName)
    {
        WWW localFile = new WWW(downloadURL);
        yield return localFile;
        // A failed download counts as none, so the stale list is not uploaded over the shared one.
        downloadedListSize = localFile.error == null ? localFile.size : 0;
        byte[] fileBytes = localFile.bytes;
        try
        {
            System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + "buildingNameList.bin", fileBytes);
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
        try
        {
            buildingNameList = binarySerialization.ReadFromBinaryFile<List<string>>(Application.persistentDataPath + "/buildingNameList.bin");
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
        // Setting this true releases the first wait in UploadBuildingNameListCo.
        dlEnded = true;
        // The pause keeps dlEnded true long enough for the other coroutine's per-frame WaitUntil
        // to see it before it is cleared.
        yield return new WaitForSeconds(2f);
        try
        {
            if (dlEnded)
            {
                print("overwriting");
                buildingNameList.Add(buildingName);
                binarySerialization.WriteToBinaryFile(Application.persistentDataPath + "/buildingNameList.bin", buildingNameList, false);
                // Clearing the flag releases the second wait, so the upload reads the file only
                // after the name has been added.
                dlEnded = false;
            }
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }


    }
    IEnumerator UploadBuildingNameListCo(string uploadURL)
    {
        // Waits until the list has been downloaded and the new name written to it.
        yield return new WaitUntil(() => dlEnded);
        yield return new WaitUntil(() => !dlEnded);
        WWW localFile = new WWW("file:///" + Application.persistentDataPath + "/" + "buildingNameList.bin");
        yield return localFile;
        uploadingListSize = localFile.size;
        // Uploads only when the list grew and a download succeeded. Example: 120 bytes downloaded
        // and 140 after appending gives an upload; a failed download gives 0 and no upload.
        if (uploadingListSize > downloadedListSize && downloadedListSize != 0)
        {
        WWWForm postForm = new WWWForm();
        postForm.AddBinaryData("theFile", localFile.bytes, "buildingNameList.bin", "application/macbinary");
        WWW upload = new WWW(uploadURL, postForm);
        yield return upload;
        if (upload.error == null)
        {
                Debug.Log(upload.text);
        }
        else
        {
            Debug.Log("Error during upload: " + upload.error);
        }
        }


    }

    /// <summary>
    /// Shows the loading animation, stores and reads the list, and then builds one button per name;
    /// the three two-second pauses add about six seconds.
    /// </summary>
    IEnumerator downloadBuildingListCo(string downloadURL)
    {
        loadingAnim.SetActive(true); 
        WWW localFile = new WWW(downloadURL);
        yield return localFile;
        byte[] fileBytes = localFile.bytes;
        yield return new WaitForSeconds(2f);
        try
        {
            System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + "buildingNameList.bin", fileBytes);
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
        yield return new WaitForSeconds(2f);
        try
        {
            buildingNameList = binarySerialization.ReadFromBinaryFile<List<string>>(Application.persistentDataPath + "/buildingNameList.bin");
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
        yield return new WaitForSeconds(2f);
        // Screens taller than 1000 pixels use 25-pixel spacing and others use 35.
        if (Screen.height > 1000)
        {
            buttonCap = 25;
        }
        else
        {
            buttonCap = 35;
        }
        for (int i = 0; i < buildingNameList.Count; i++)
        {
            GameObject buildingListButton = Instantiate(Resources.Load("buildingListNameButton"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            buildingListButton.GetComponent<RectTransform>().parent = buildingListElementPanel.transform;
            buildingListButton.transform.Find("Text").GetComponent<Text>().text = buildingNameList.ElementAt(i);
            // Buttons step down from y = -30: with spacing 25, the fourth name (i = 3) sits at
            // -105.
            buildingListButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -30 - ((i) * buttonCap));

        }
        // Height leaves one extra row: 10 names with spacing 25 give 275 pixels, at a fixed width
        // of 220.
        buildingListElementPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(220, (buildingNameList.Count * buttonCap) + buttonCap);
        loadingAnim.SetActive(false);
    }
    private void addBuildingNameToList(string buildingName)
    {
        try
        {
            print("downloading and writing to disk");
            // Both coroutines start in the same frame; the upload only goes ahead after the
            // download signals through dlEnded.
            downloadBuildingNameList(nameListURL, buildingName);
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
        try
        {
            print("uploading");
            // The catch blocks here only see errors thrown while starting the coroutines, not
            // failures inside them later.
            StartCoroutine(UploadBuildingNameListCo(uploadURL));
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }

    }
    public void getLinksAndPrintBuildingListToTable()
    {
        try
        {

            downloadBuildingList(nameListURL);
        }
        catch (Exception ex)
        {
            print(ex.Message);
        }
    }
    /// <summary>
    /// Returns the handle so loadOnlineButtonInnerVoid can yield on the download's completion.
    /// </summary>
    private Coroutine downloadFile(string downloadURL, string buildingName)
    {
        return StartCoroutine(downloadFileCo(downloadURL, buildingName));
    }
    private void UploadFile(string uploadURL, string buildingName)
    {
        StartCoroutine(UploadFileCo(uploadURL, buildingName));
    }

    private void downloadBuildingNameList(string downloadURL,string buildingName)
    {
        StartCoroutine(downloadBuildingNameListCo(downloadURL,buildingName));
    }
    private void uploadBuildingNameList(string uploadURL)
    {
        StartCoroutine(UploadBuildingNameListCo(uploadURL));
    }
    private void downloadBuildingList(string downloadURL)
    {
        StartCoroutine(downloadBuildingListCo(downloadURL));
    }
}
