/*
 * Builds a course list at start from the folders under the streaming assets path, skipping the one
 * named UNZIP. Each folder becomes a course clone under the parent, titled by the first line of
 * its 0.ID file or else by the folder name. Every other .ID file in the folder, in name order,
 * describes a lab in four lines: name, executable file relative to the folder, parameter and
 * license. Before each clone is made, the shared texts and referenced scripts receive that entry's
 * values, and each lab clone goes under its course clone.
 */
using UnityEngine;
using UnityEngine.UI;

using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

public class BuildComplexsClient : MonoBehaviour
{
    public GameObject ETALON_KURS, ETALON_LAB;

    public GameObject PAPA;

    public Text KursName, LabName;

    public KursExpandScript script;
    public LabListElementClass script2;

    public string exe;

    // Start is called before the first frame update
    void Start()
    {
        foreach (string d in Directory.GetDirectories(Application.streamingAssetsPath))
        {
            if (Path.GetFileName(d) == "UNZIP") continue;

            Debug.Log("kurs dir=" + Path.GetFileName(d));

            int n = 0;
            FileInfo[] files = new DirectoryInfo(d).GetFiles("*.ID");




            foreach (System.IO.FileInfo f in files)
            {
                n++;
            }
            // The count includes 0.ID when present, so in that case n is one more than the number
            // of labs.
            script.n = n;
            KursName.text = Path.GetFileName(d);
            // Names compare as text, so 10.ID comes before 2.ID.
            var order = new DirectoryInfo(d).GetFiles("*.ID").OrderBy(f => f.Name).ToArray();

            foreach (System.IO.FileInfo f in order)
            {
                if (f.Name == "0.ID")
                {
                    StreamReader streamReader = f.OpenText();
                    string str = streamReader.ReadLine();

                    KursName.text = str;

                    break;
                }
            }



           

            GameObject Expander = Instantiate(ETALON_KURS);
            Expander.transform.parent = PAPA.transform;
            Expander.SetActive(true);



            foreach (System.IO.FileInfo f in order)
            {

                if (f.Name == "0.ID"){ continue; }


                Debug.Log("lab=" + f.FullName);
                StreamReader reader = f.OpenText();

                string str = reader.ReadLine();

                // The second line is joined to the folder path, so a line app.exe in folder C
                // gives C/app.exe.
                string exe = d + "/" + reader.ReadLine();

                string parametr = reader.ReadLine();


                string license = reader.ReadLine();


                reader.Close();


                Debug.Log("name=" + str);
                Debug.Log("mac=" + license);




                BUILD_LABS(str, Expander, exe, parametr);
            }
        } 

        }

    // Update is called once per frame
    void Update()
    {
        
    }

    void BUILD_LABS(string labname,GameObject PAPAS, string exe, string parametr)
    {
        Debug.Log("BUILD LAB " + labname);


        LabName.text = labname;


        script2.name = labname;
        script2.exe = exe;
        script2.parametr = parametr;


        GameObject lab = Instantiate(ETALON_LAB);

        lab.name = "234234";   
        lab.transform.parent = PAPAS.transform;

        lab.SetActive(true);


   

    }


    public void ACTIVATE()
    {
    }




    private string ShowNetworkInterfaces()
    {
        string result = "";

        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
        
        foreach (NetworkInterface adapter in nics)
        {
            byte[] mac = adapter.GetPhysicalAddress().GetAddressBytes();
            string macAddress = null;

            for (int i=0; i < mac.Length; i++)
            {
                // Each byte gives two uppercase hex digits with dashes between them, so bytes 10
                // and 27 give 0A-1B.
                macAddress += string.Format("{0}", mac[i].ToString("X2"));
                if (i != mac.Length - 1) macAddress += "-";
            }

            result += macAddress + "\n";
            result += "\n";
        }
        Debug.Log(result);
        return result;
    }

}
