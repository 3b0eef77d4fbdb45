/*
 * Drives a licence-manager client: it signs in to a remote server, lists the account's licences as
 * course entries, and activates, deactivates or updates the courses the user has ticked. Check
 * posts the login, keeps the returned key in token, and then starts Check2, which fills _lic and
 * rebuilds the course list; every later server request sends that token, and the licence requests
 * also send MYMAC, which Start builds from the network adapters. Installed courses are folders
 * under a StreamingAssets directory that hold a 0.ID file with name and version lines, and
 * activation.txt there records the organisation and a date. Batch actions start one coroutine per
 * course and share the counters COUNT, COUNTD and UCOUNT; each coroutine decrements its counter,
 * and the one that reaches zero refreshes the list or closes the progress dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 using UnityEngine.Networking;

using System.IO;

using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
 


using System.Net.Sockets;
using System.Net.NetworkInformation;
 

public class CheckLoginPasswordClass : MonoBehaviour
{
     
    /// <summary>
    /// UI objects that REFRESH deactivates before it reloads the licence list.
    /// </summary>
    public List<GameObject> HIDES;
     
    public AboutScript LMSPANELACT;
    public AboutScript LMSPANELDEACT;
    public Text LMSCURRENT;

    public BuildComplexs COMPLEXS;
    public UpdateProgressScriptACTIVATION actdialog;
    public UpdateProgressScript UpdateProgressDialog;

    public Text PROCENTTEXT;
    public Text PROCENTTEXTD;
    public Text PROCENTTEXTU;
    public Text ORG;
    public Text DATA;
    public Text LMSBUTTON;

  
        IEnumerator coroutine;
        IEnumerator coroutine2;
    IEnumerator coroutine3;
    public Text login;
    public InputField password;
    public GameObject ErrorText;

    public GameObject LoginPanel;
    public GameObject MainPanel;

    public string Orgname;
     
    /// <summary>
    /// key is the value the login returns, token is the copy sent with every later request, and
    /// lms_active holds the server's LMS flag as text; it stays null until a login with three data
    /// items succeeds.
    /// </summary>
    string key;
    string token;
    string lms_active;

    public Text LMS;

    public string server = "https://licensing.example";

   


    /// <summary>
    /// An error shows only when both fields are empty; if just one is empty, the pair is still sent
    /// to the server.
    /// </summary>
    public void CheckLoginPassword()
    {
        if (login.text == "" && password.text == "")
        {
            ErrorText.SetActive(true);
        }
        else
        {
              if (login.text == "t" && password.text == "t")
              {
                    LoginPanel.SetActive(false);
                    MainPanel.SetActive(true);
              }
              else
              {
                // The coroutine is kept in a field, but nothing here stops it; Check later starts
                // Check2 through coroutine2 in the same way.
                coroutine = Check();
                StartCoroutine(coroutine);

              }
        }
    }

    /// <summary>
    /// Gathers the adapter addresses at startup, so MYMAC is ready before any licence request sends
    /// it.
    /// </summary>
    void Start()
    {
       ShowNetworkInterfaces();

    }
    void Update()
    {
     
    }


   

    /// <summary>
    /// JsonUtility maps one element of the licence list onto these fields by name. All values stay
    /// strings: installed and total are parsed with int.Parse only during activation, and version
    /// is parsed as a float only during updates.
    /// </summary>
    [Serializable]
    public class LicenseData
    {
        public string product_id;
        public string total;
        public string installed;
        public string name;
        public string version;
        public string description;
        public string image;
        public string scorm;
        public string xapi;

    }
    [Serializable]
    public class LicensesData
    {
        /// <summary>
        /// Root object for the licence response once Check2 has removed the status pair from it.
        /// </summary>
        public List<LicenseData> data;
    }
    /// <summary>
    /// Set by Check2. ACTIVATIONALL, DEACTIVATIONALL and UPDATEALL walk it, so they need a finished
    /// Check2 first.
    /// </summary>
    LicensesData _lic;

    /// <summary>
    /// Shared by ActivateAndGetFile, UpdateAndGetFile and ProcessFileMethod: the number of entries
    /// in the current archive and how many of them have been extracted so far.
    /// </summary>
    int totalFileCount;
    int totalFileCountn;

   



    /// <summary>
    /// The login reply is parsed twice. This first shape reads data as one string, so that a status
    /// other than "ok" or a data value of "false" can be caught before the list shape is used.
    /// </summary>
    private class LoginData0
    {
        public string status;
        public string data;
       
    }
   

    /// <summary>
    /// Second shape of the same reply. data is expected to hold three items in this order:
    /// organisation name, key and LMS flag.
    /// </summary>
    private class LoginData
    {
        public string status;
        public List<string> data;

    }

  
    /// <summary>
    /// Posts the login and password as form fields and waits for the reply. On success it stores
    /// the organisation, key and LMS flag, starts Check2 and switches from the login panel to the
    /// main panel.
    /// </summary>
    IEnumerator Check()
    {
        string url = server + "/licensemanager/?action=auth&do=getkey";
        WWWForm form = new WWWForm();
        form.AddField("login", login.text);
        form.AddField("password", password.text);

        WWW Query = new WWW(url, form);
      
        yield return Query;
        // On a transport error the error text and an error panel about the server connection are
        // shown, and the login panel stays open.
        if (Query.error != null)
        {
            Debug.Log("Query failed " + Query.error);
            ErrorText.SetActive(true);
            errorpanel.SHOW("Связь с сервером.", "Превышено время ожидания данных с сайта, повторите попытку позже.", "Превышено время ожидания данных с сайта.");

        } else
        {
            Debug.Log("Login loaded.");



            LoginData0 _login0 = JsonUtility.FromJson<LoginData0>(Query.text);

            bool good = true;
            if (_login0.status != "ok")
            {
                good = false;
            }

            if (_login0.data == "false")
            {
                good = false;
            }

            // A rejected login only shows the error text and ends the coroutine here; Check2 is
            // not started.
            if (good == false)
            {
                ErrorText.SetActive(true);
                yield break;
            }


            LoginData _login = JsonUtility.FromJson<LoginData>(Query.text);

           
                  // Cleared first so that a reply without exactly three data items leaves an empty
                  // organisation and key. In that case token becomes "" and lms_active keeps its
                  // earlier value.
                  Orgname = "";
                  key = "";


              
                // The indices below depend on the server's order: 0 is the organisation, 1 is the
                // key and 2 is the LMS flag.
                if (_login.data.Count == 3)
                {
                    Debug.Log("_login.data0= " + _login.data[0]);
                    Orgname = _login.data[0];
                    ORG.text = Orgname;

                key = _login.data[1];
              
                lms_active = _login.data[2];
                Debug.Log("_login.data2= " + _login.data[2]);

           

         
            }
                 
            token = key;


            // Check2 needs token, so it starts only after token has been set on the line above.
            coroutine2 = Check2();
            StartCoroutine(coroutine2);

            LoginPanel.SetActive(false);
            MainPanel.SetActive(true);
        }

     
        Query.Dispose();


    }



    /// <summary>
    /// Posts the token, reads the licence list into _lic and asks COMPLEXS to build one entry per
    /// licence. REFRESH runs it again after COMPLEXS.CLEAR, so it must not clear the list itself.
    /// </summary>
    IEnumerator Check2()
    {
       
        string url2 = server + "/licensemanager/?action=license&do=view";

        WWWForm form = new WWWForm();
        form.AddField("token", token);

        WWW Query = new WWW(url2, form);



        yield return Query;
        if (Query.error != null)
        {
            Debug.Log("Query failed " + Query.error);
          

        }
        else
        {
            Debug.Log("Licenses loaded: " + Query.text);

            // Removes the exact text "status":"ok", so that the rest of the reply maps onto
            // LicensesData. A reply with different spacing or another status keeps that pair.
            string json =Query.text.Replace("\"status\":\"ok\",", "");
            Debug.Log("Licenses loaded: " + json);

            _lic = JsonUtility.FromJson<LicensesData>(json);

            foreach (LicenseData value in _lic.data)
            {
                Debug.Log("total: " + value.total);
                Debug.Log("installed: " + value.installed);
                Debug.Log("name: " + value.name);
                Debug.Log("description: " + value.description);
                Debug.Log("image: " + value.image);
                Debug.Log("version: " + value.version);
                Debug.Log("scorm: " + value.scorm);
                Debug.Log("tincan: " + value.xapi);



                string stat = "Неактивна";
                LMSBUTTON.text = "Активировать LMS";
                // Any value except the exact string "false" counts as active, including null
                // before a full login, so the LMS status and button label are the same for every
                // entry.
                if (lms_active !="false")
                {
                    stat = "Активна";
                    LMSBUTTON.text = "Деактивировать LMS";
                }
         


                // The licence count is shown as "installed of total" text, for example "2 из 5"
                // when installed is "2" and total is "5".
                COMPLEXS.BUILD(value.image , value.name, value.description, value.installed + " из " + value.total, stat, value.scorm,  value.xapi);
            }



        }

   
        Query.Dispose();

    }

    public InputField LMSADDRESS;
    public ErrorShow errorpanel;
    /// <summary>
    /// All adapter addresses joined together with no separator, built by ShowNetworkInterfaces and
    /// sent as the mac field.
    /// </summary>
    string MYMAC;
    public Text Text3;
    public Text Text4;


    /// <summary>
    /// Formats each adapter's physical address and logs the list. Calling it again appends to MYMAC
    /// instead of replacing it.
    /// </summary>
    public void ShowNetworkInterfaces()
    {
        string infomsg = "";
       

        

        NetworkInterface[] nics= NetworkInterface.GetAllNetworkInterfaces();
        
        foreach (NetworkInterface adapter in nics)
        {
            // MAC Address
            PhysicalAddress address = adapter.GetPhysicalAddress();
            byte[] bytes = address.GetAddressBytes();
            string mac = null;
            // Each byte becomes two upper-case hex digits with dashes in between, so the bytes
            // 0x0A, 0x1B, 0xFF give "0A-1B-FF". An adapter with no address bytes leaves mac null
            // and adds nothing to MYMAC.
            for (int i = 0; i < bytes.Length; i++)
            {
                mac = mac + string.Format("{0}", bytes[i].ToString("X2"));
                if (i != bytes.Length - 1)
                {
                    mac = mac + "-";
                }
            }

           
                
            infomsg = infomsg + mac + "\n";

            MYMAC += mac;
            infomsg += "\n";
        }
        Debug.Log(infomsg);
      

    }

    /// <summary>
    /// Activates every ticked course. The first pass counts the ticked rows whose name matches a
    /// licence and stores the result in COUNT; the second pass starts one ActivateAndGetFile per
    /// matching licence, and each of those decrements COUNT.
    /// </summary>
    public void ACTIVATIONALL()
    {
         
        Debug.Log("ACTIVATION ALL!!!!");


       
        COUNT = 0;
        foreach (LicenseData value in _lic.data)
        {

            int tot = ROOTCURSES.childCount;
            for (int v = 0; v < tot; v++)
            {

                // Each course row is read by a fixed path: child 0, then child 0, then the ImageZ
                // checkbox state and the KursText label. A row laid out differently would fail
                // here.
                bool isChecked = ROOTCURSES.GetChild(v).GetChild(0).GetChild(0).transform.Find("ImageZ").gameObject.GetComponent<CheckBoxScript>().state;
                string NAME = ROOTCURSES.GetChild(v).GetChild(0).GetChild(0).transform.Find("KursText").gameObject.GetComponent<UnityEngine.UI.Text>().text;



                if (value.name == NAME)
                {

                    if (isChecked == true)
                    {
                        COUNT++;
                    }
                    
                    
                }
            }
        }

        // With nothing ticked, the dialog closes at once and no request or file write takes place.
        if (COUNT == 0)
        {
            actdialog.HIDE();
            return;
        }

        Debug.Log("COUNT: " +COUNT.ToString());


        foreach (LicenseData value in _lic.data)
        {
            bool good = false;

            int tot = ROOTCURSES.childCount;
            for (int v = 0; v < tot; v++)
            {

                bool isChecked = ROOTCURSES.GetChild(v).GetChild(0).GetChild(0).transform.Find("ImageZ").gameObject.GetComponent<CheckBoxScript>().state;
                string NAME = ROOTCURSES.GetChild(v).GetChild(0).GetChild(0).transform.Find("KursText").gameObject.GetComponent<UnityEngine.UI.Text>().text;

                Debug.Log("For loop: " + isChecked.ToString());
                Debug.Log("For loop: " + NAME);


                if (value.name == NAME)
                {

                    if (isChecked == true)
                    {
                        good = true;
                      
                    }
                }
            }


            if (good == true)
            {
               
                    // A licence whose installed count is already at or above total hides the
                    // dialog and returns. Licences after it are not processed and activation.txt
                    // is not written, although downloads started earlier in the loop still run.
                    if (int.Parse(value.installed) < int.Parse(value.total))
                    {
                        Debug.Log("start activation " + value.name);
                        Debug.Log("start activation id " + value.product_id);
                        StartCoroutine(ActivateAndGetFile(value.product_id));

                    }
                    else
                    {
                        actdialog.HIDE();
                        return;
                    }
                  
             
            }
        }

        // Today's date is stored as yyyy-MM-dd, for example 2024-03-07, as the second line of
        // activation.txt.
        DATA.text = DateTime.Now.ToString("yyyy-MM-dd");


        // Written right after the downloads start, not when they finish, with the organisation on
        // the first line and the date on the second.
        System.IO.StreamWriter writer = System.IO.File.CreateText(Application.streamingAssetsPath + "/activation.txt");
        writer.WriteLine(ORG.text);
        writer.WriteLine(DATA.text);
        writer.Close();
        

        string streamingAssetsPath = Application.streamingAssetsPath;
        if (!Application.isEditor)
        {
             
            // Outside the editor, a second copy is written to a StreamingAssets folder two levels
            // above Application.streamingAssetsPath. The course and archive methods use the same
            // path.
            streamingAssetsPath = Application.streamingAssetsPath + "/../../eLabsClient_Data/StreamingAssets";

            System.IO.StreamWriter writer2 = System.IO.File.CreateText(streamingAssetsPath + "/activation.txt");
            writer2.WriteLine(ORG.text);
            writer2.WriteLine(DATA.text);
            writer2.Close();
        }

    }

    /// <summary>
    /// Opens the activation panel only when lms_active is exactly "false"; in every other case,
    /// including null, it opens the deactivation panel.
    /// </summary>
    public void LMSSS()
    {

        if (lms_active == "false")
        {
            LMSPANELACT.Show();
        } else
        {
            LMSPANELDEACT.Show();
        }

    }

    public  void DEACTIVATIONLMS()
    {
        Debug.Log("DEACTIVATION LMS!!!!");

        StartCoroutine(DeactivateLMS());
    }

    /// <summary>
    /// StartCoroutine returns at the coroutine's first yield, so activation.txt below is rewritten
    /// before the server has answered.
    /// </summary>
    public void ACTIVATIONLMS()
    {
        Debug.Log("ACTIVATION LMS!!!!");

        StartCoroutine(ActivateLMS());

        DATA.text = DateTime.Now.ToString("yyyy-MM-dd");


        System.IO.StreamWriter writer = System.IO.File.CreateText(Application.streamingAssetsPath + "/activation.txt");
        writer.WriteLine(ORG.text);
        writer.WriteLine(DATA.text);
        writer.Close();

        string streamingAssetsPath = Application.streamingAssetsPath;
        if (!Application.isEditor)
        {

            streamingAssetsPath = Application.streamingAssetsPath + "/../../eLabsClient_Data/StreamingAssets";

            System.IO.StreamWriter writer2 = System.IO.File.CreateText(streamingAssetsPath + "/activation.txt");
            writer2.WriteLine(ORG.text);
            writer2.WriteLine(DATA.text);
            writer2.Close();
        }

    }



    /// <summary>
    /// Hides the HIDES objects, clears the course list and reloads the licences. The batch
    /// coroutines call it when their counter reaches zero, and the LMS calls call it after their
    /// request.
    /// </summary>
    void REFRESH()
    {
        Debug.Log("REFRESH!!!!!!");

        foreach (GameObject HI in HIDES)
        {
            HI.SetActive(false);
        }

        COMPLEXS.CLEAR();

        StartCoroutine(Check2());
    }



    /// <summary>
    /// Finds the installed folder whose 0.ID first line equals name, deletes that folder with all
    /// its contents, and then asks the server to deactivate product id. COUNTD is decremented here
    /// when no folder is found, or later by DeActivateAndGetFile.
    /// </summary>
    void DEACTIVATIONONE(string name, string id)
    {


        string streamingAssetsPath = Application.streamingAssetsPath;
        if (!Application.isEditor)
        {

            streamingAssetsPath = Application.streamingAssetsPath + "/../../eLabsClient_Data/StreamingAssets";
        }




        bool hasFile = false;

         

        DirectoryInfo source = new DirectoryInfo(streamingAssetsPath);

        foreach (DirectoryInfo dir in source.GetDirectories())
        {
            
            // Subfolders without a 0.ID file are not treated as courses and are skipped.
            if (System.IO.File.Exists(streamingAssetsPath +"/" + dir.Name + "/0.ID"))
            {

                Debug.Log("FOUND!!!");

                System.IO.StreamReader reader = new System.IO.StreamReader(streamingAssetsPath + "/" + dir.Name + "/0.ID");

                string kursName = reader.ReadLine();

                reader.Close();

                if (kursName == name)
                {
                    Debug.Log("FOUND!!!!!!");
                    // Only the first matching folder is deleted, because the loop breaks after it.
                    dir.Delete(true);
                    hasFile = true;
                    break;
                }


            }
        }

        if (hasFile)
        {
            StartCoroutine(DeActivateAndGetFile(id));
        } else
        {
            // A course with no local folder still counts as finished, so the batch can reach zero
            // and refresh without any server call.
            COUNTD--;
            if (COUNTD <= 0)
            {
                REFRESH();
            }
        }


       



        // This loop counts every subfolder, including ones without 0.ID, so any folder left
        // prevents the reset below.
        bool hasCourses = false;
        DirectoryInfo source2 = new DirectoryInfo(streamingAssetsPath);

        foreach (DirectoryInfo dir in source2.GetDirectories())
        {
            hasCourses = true;
        }


        // Once no course folders remain, the organisation and date are shown as "---" and saved to
        // both copies of activation.txt.
        if (hasCourses == false)
        {
            ORG.text = "---";
            DATA.text = "---";
          

            System.IO.StreamWriter writerR = System.IO.File.CreateText(Application.streamingAssetsPath + "/activation.txt");
            writerR.WriteLine(ORG.text);
            writerR.WriteLine(DATA.text);
            writerR.Close();

            string streamingAssetsPath2 = Application.streamingAssetsPath;
            if (!Application.isEditor)
            {

                streamingAssetsPath2 = Application.streamingAssetsPath + "/../../eLabsClient_Data/StreamingAssets";

                System.IO.StreamWriter writer2 = System.IO.File.CreateText(streamingAssetsPath2 + "/activation.txt");
                writer2.WriteLine(ORG.text);
                writer2.WriteLine(DATA.text);
                writer2.Close();
            }
        }
    }



    /// <summary>
    /// Running counts of deactivations and of updates still in progress; see COUNT for the
    /// activation count.
    /// </summary>
    int COUNTD;
    int UCOUNT;





    /// <summary>
    /// Deactivates every ticked course in the same two passes as ACTIVATIONALL. COUNTD is set in
    /// full before any DEACTIVATIONONE call, so an early decrement cannot reach zero while other
    /// courses are still pending.
    /// </summary>
    public void DEACTIVATIONALL()
    {

        Debug.Log("DEACTIVATION ALL!!!!");


        COUNTD = 0;

        foreach (LicenseData value in _lic.data)
        {

            int tot = ROOTCURSES.childCount;
            for (int v = 0; v < tot; v++)
            {

                bool isChecked = ROOTCURSES.GetChild(v).GetChild(0).GetChild(0).transform.Find("ImageZ").gameObject.GetComponent<CheckBoxScript>().state;
                string NAME = ROOTCURSES.GetChild(v).GetChild(0).GetChild(0).transform.Find("KursText").gameObject.GetComponent<UnityEngine.UI.Text>().text;



                if (value.name == NAME)
                {

                    if (isChecked == true)
                    {
                        COUNTD++;
                    }
                }
            }
        }





        foreach (LicenseData value in _lic.data)
        {
           

            int tot = ROOTCURSES.childCount;
            for (int v = 0; v < tot; v++)
            {

                bool isChecked = ROOTCURSES.GetChild(v).GetChild(0).GetChild(0).transform.Find("ImageZ").gameObject.GetComponent<CheckBoxScript>().state;
                string NAME = ROOTCURSES.GetChild(v).GetChild(0).GetChild(0).transform.Find("KursText").gameObject.GetComponent<UnityEngine.UI.Text>().text;

                Debug.Log("For loop: " + isChecked.ToString());
                Debug.Log("For loop: " + NAME);


                if (value.name == NAME)
                {

                    if (isChecked == true )
                    { 
                        DEACTIVATIONONE(value.name, value.product_id); 
                    }
                }
            }
        }


    }



    /// <summary>
    /// Compares each installed course's version with the one in _lic and downloads a newer archive
    /// where the server's version is higher. If no update starts and UCOUNT is zero, the dialog
    /// finishes at once.
    /// </summary>
    public void UPDATEALL()
    {

        Debug.Log("UPDATEALL");


        string streamingAssetsPath = Application.streamingAssetsPath;
        if (!Application.isEditor)
        {

            streamingAssetsPath = Application.streamingAssetsPath + "/../../eLabsClient_Data/StreamingAssets";
        }


        DirectoryInfo source = new DirectoryInfo(streamingAssetsPath);

        foreach (DirectoryInfo dir in source.GetDirectories())
        {

            if (System.IO.File.Exists(streamingAssetsPath + "/" + dir.Name + "/0.ID"))
            {

                System.IO.StreamReader reader = new System.IO.StreamReader(streamingAssetsPath + "/" + dir.Name + "/0.ID");

                // 0.ID is read as two lines: the course name, then the installed version.
                string name = reader.ReadLine();
                string version = reader.ReadLine();


                reader.Close();

                foreach (LicenseData value in _lic.data)
                {
                    Debug.Log(value.name +"==" + name);
                    if (value.name == name)
                    {

                        Debug.Log("+");
                        Debug.Log("strVersion="+ version);
                        Debug.Log("value.version=" + value.version);
                        Debug.Log("+");

                        // float.TryParse sets the value to 0 when parsing fails, so a missing or
                        // unreadable version counts as 0. For example, "1.2" installed and "1.3"
                        // on the server starts an update, while equal versions do not.
                        float installedVersion = 0.0f;
                        float.TryParse(version, out installedVersion);

                        float siteVersion = 0.0f;
                        float.TryParse(value.version, out siteVersion);

                        Debug.Log(installedVersion);
                        Debug.Log(siteVersion);

                        if (siteVersion > installedVersion)
                        {
                            // The counter goes up before the coroutine starts, so the coroutine's
                            // own decrement cannot bring it to zero while other updates are still
                            // being started.
                            UCOUNT++;
                            StartCoroutine(UpdateAndGetFile(value.product_id));
                            Text3.text = "Идет процесс установки обновления. Пожалуйста, дождитесь завершения…";
                            Text4.text = "Доступные обновления установлены.";


                        }

                        // Each installed folder is matched against at most one licence.
                        break;
                    }
                }

                
            }
        }
        // UCOUNT is not reset at the start of this method, so this check and the coroutines'
        // countdown use whatever value it already holds.
        if (UCOUNT == 0)
        {
            UpdateProgressDialog.FINISH();

        }


    }




        /// <summary>
        /// Posts the token to switch the LMS off and then refreshes. lms_active is set to "false"
        /// after the request finishes, whatever the reply or error.
        /// </summary>
        IEnumerator DeactivateLMS()
    {
        string url = server + "/licensemanager/?action=lms&do=deactivate";

        WWWForm form = new WWWForm();
        form.AddField("token", token);
        LMSCURRENT.text = "LMS";

        WWW Query = new WWW(url, form);


        // The request is polled once per frame until it finishes, so the check after the loop is
        // always true.
        while (!Query.isDone)
        {

            
            yield return null;
        }


        if (Query.isDone)
        {
            Debug.Log("DeactivateLMS done.");

            lms_active = "false";
            REFRESH();
        }
      


    }



    /// <summary>
    /// Posts the token and the host from the LMS text, then sets lms_active to "true" and refreshes
    /// after the request finishes, whatever the reply.
    /// </summary>
    IEnumerator ActivateLMS()
    {
        string url = server + "/licensemanager/?action=lms&do=activate";

        WWWForm form = new WWWForm();
        form.AddField("token", token);
        form.AddField("host", LMS.text);

        WWW Query = new WWW(url, form);

  

        while (!Query.isDone)
        {
   
            yield return null;
        }


        if (Query.isDone)
        {
            Debug.Log("ActivateLMS done.");

            lms_active = "true"; 
            REFRESH();
        }
    





    }


    /// <summary>
    /// Activations still in progress, set by ACTIVATIONALL and decremented by each
    /// ActivateAndGetFile. ROOTCURSES is the parent of the course rows that the batch methods read.
    /// </summary>
    int COUNT;
    public Transform ROOTCURSES;
    /// <summary>
    /// Requests the course archive for product, saves it as a zip under the StreamingAssets path,
    /// extracts it there and deletes the zip. The last download to finish, when COUNT reaches zero,
    /// refreshes the list and closes the activation dialog.
    /// </summary>
    IEnumerator ActivateAndGetFile(string product)
    {


        string url = server + "/licensemanager/?action=license&do=activate";

        WWWForm form = new WWWForm();
        form.AddField("token", token);
        form.AddField("product", product);
        form.AddField("mac", MYMAC);

        WWW Query = new WWW(url, form);

        Debug.Log("product: " + product);

        string PATH = Application.streamingAssetsPath;
        if (!Application.isEditor)
        {
            PATH = Application.streamingAssetsPath + "/../../eLabsClient_Data/StreamingAssets";

            // GetFullPath resolves the "../.." parts, so the archive paths below are absolute.
            PATH = System.IO.Path.GetFullPath(PATH);
        }

        while (!Query.isDone)
        {
        
             


            // Download progress from 0 to 1 is turned into a whole percent, for example 0.375
            // becomes 37 and is shown as "37%".
            int procents = (int)(Query.progress * 100);
            PROCENTTEXT.text = procents.ToString("N0") + "%";

            Debug.Log("download: " + Query.progress.ToString());

            yield return null;
        }


        if (Query.isDone)
        {
            Debug.Log("Query.error '" + Query.error + "'");
           
                Debug.Log("download done.");
                // The error is only logged; the response bytes are written to the zip file either
                // way.
                System.IO.File.WriteAllBytes(PATH + "/" + product + ".zip", Query.bytes);
                Debug.Log("File.WriteAllBytes ok.");


                ZipConstants.DefaultCodePage = 0;

                ZipFile zip = new ZipFile(PATH + "/" + product + ".zip");
                // The entry count is read once so that ProcessFileMethod can turn each extracted
                // file into a percentage.
                totalFileCount = (int)zip.Count;
                totalFileCountn = 0;
                zip.Close();

                Debug.Log("totalFileCount=" + totalFileCount.ToString());


                FastZipEvents events = new FastZipEvents();
                FastZip fastZip = new FastZip(events);
                events.ProcessFile = ProcessFileMethod;
                string fileFilter = null;

                Debug.Log(PATH + "/" + product + ".zip");
                Debug.Log(PATH);

                // Will always overwrite if target filenames already exist
                try
                {
                    PROCENTTEXT.text = "100%";

                    // ExtractZip runs to the end within this frame, so the shared file counters
                    // belong to one archive at a time. A SharpZipLib error is shown in the percent
                    // text, and the zip is still deleted below.
                    fastZip.ExtractZip(PATH + "/" + product + ".zip", PATH, fileFilter);
                    Debug.Log("fastZip.ExtractZip . ok");
                }
                catch (SharpZipBaseException e)
                {
                    PROCENTTEXT.text = e.Message;
                }


                System.IO.File.Delete(PATH + "/" + product + ".zip");

                Debug.Log("File.Delete . ok");

                // Decremented only after extraction and deletion, so the refresh at zero sees the
                // extracted folders.
                COUNT = COUNT - 1;
                Debug.Log("COUNT = " + COUNT.ToString());

                if (COUNT == 0)
                {
                    
                    REFRESH();
                    actdialog.HIDE();
                    Debug.Log("finish . ok");


                }
            
           
        }

    }



    /// <summary>
    /// Does the same download and extraction as ActivateAndGetFile, using the same activate
    /// request. Its progress goes to PROCENTTEXTU, and it counts UCOUNT down, finishing the update
    /// dialog at zero.
    /// </summary>
    IEnumerator UpdateAndGetFile(string product)
    {


       
        string url = server + "/licensemanager/?action=license&do=activate";

        WWWForm form = new WWWForm();
        form.AddField("token", token);
        form.AddField("product", product);
        form.AddField("mac", MYMAC);

        WWW Query = new WWW(url, form);
         

        Debug.Log("product: " + product);

        string PATH = Application.streamingAssetsPath;
        if (!Application.isEditor)
        {
            PATH = Application.streamingAssetsPath + "/../../eLabsClient_Data/StreamingAssets";

            PATH = System.IO.Path.GetFullPath(PATH);
        }

        while (!Query.isDone)
        {
 
            int procents = (int)(Query.progress * 100);
            PROCENTTEXTU.text = procents.ToString("N0") + "%";

            Debug.Log("download: " + Query.progress.ToString());

            yield return null;
        }


        if (Query.isDone)
        {

            Debug.Log("download done.");
                System.IO.File.WriteAllBytes(PATH + "/" + product + ".zip", Query.bytes);
                Debug.Log("File.WriteAllBytes ok.");


                ZipConstants.DefaultCodePage = 0;

                ZipFile zip = new ZipFile(PATH + "/" + product + ".zip");
                totalFileCount = (int)zip.Count;
                totalFileCountn = 0;
                zip.Close();

                Debug.Log("totalFileCount=" + totalFileCount.ToString());


                FastZipEvents events = new FastZipEvents();
                FastZip fastZip = new FastZip(events);
                events.ProcessFile = ProcessFileMethod;
                string fileFilter = null;

                Debug.Log(PATH + "/" + product + ".zip");
                Debug.Log(PATH);

                // Will always overwrite if target filenames already exist
                try
                {
                    PROCENTTEXTU.text = "100%";

                    // ProcessFileMethod writes to PROCENTTEXT, so during extraction the per-file
                    // percent appears in the activation text, not in PROCENTTEXTU.
                    fastZip.ExtractZip(PATH + "/" + product + ".zip", PATH, fileFilter);
                    Debug.Log("fastZip.ExtractZip . ok");
                }
                catch (SharpZipBaseException e)
                {
                    PROCENTTEXTU.text = e.Message;
                }


                System.IO.File.Delete(PATH + "/" + product + ".zip");

                Debug.Log("File.Delete . ok");

                UCOUNT = UCOUNT - 1;
                Debug.Log("COUNT = " + UCOUNT.ToString());

                if (UCOUNT == 0)
                {
                    UpdateProgressDialog.FINISH();
                    Debug.Log("finish . ok");
                }
           
   
        }

    }

    /// <summary>
    /// Called by FastZip for each extracted file. It counts the file and shows the share done, for
    /// example 3 of 4 files gives 75%. When totalFileCount is zero, no percentage is computed and
    /// nothing is shown.
    /// </summary>
    void ProcessFileMethod(object sender, ScanEventArgs args)
    {
        totalFileCountn = totalFileCountn + 1;

        if (totalFileCount > 0)
        {

            float procents = (((float)totalFileCountn / totalFileCount) * 100);
            string fileName = args.Name;

            Debug.Log("fileName: " + fileName);

            PROCENTTEXT.text = procents.ToString("N0") + "%";
        }
    }


    
    /// <summary>
    /// Posts the deactivation for product together with the token and MYMAC, and decrements COUNTD
    /// when the request finishes; the batch refreshes when COUNTD reaches zero or below.
    /// </summary>
    IEnumerator DeActivateAndGetFile(string product)
    {


        string url = server + "/licensemanager/?action=license&do=deactivate";

        WWWForm form = new WWWForm();
        form.AddField("token", token);
        form.AddField("product", product);
        form.AddField("mac", MYMAC);

        WWW Query = new WWW(url, form);
    
        Debug.Log("deactivation");
        Debug.Log("product: " + product);


        while (!Query.isDone)
        {
            
             

            yield return null;

            // Completion is checked inside the loop after each yield, so the decrement happens in
            // the frame the request finishes. A request already done before the loop begins skips
            // the loop, and COUNTD is not decremented.
            if (Query.isDone)
            {
                Debug.Log("Licenses deactivate: " + Query.text);

                COUNTD--;
             
                if (COUNTD <= 0)
                {
                    REFRESH();
                }
            }


        }

    }



 


     

}
