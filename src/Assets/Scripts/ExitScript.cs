using UnityEngine;

public class ExitScript : MonoBehaviour
{
    public void exit()
    {
        // Killing the process is skipped in the editor, where it would end the editor itself.
        if(Application.isEditor == false) {
            System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
            // Kill ends the process at once, so quit callbacks such as OnApplicationQuit do not
            // run.
            p.Kill();
        }

    }

    // Use this for initialization
    void Start ()
    {
      
    }

    // Update is called once per frame
    void Update ()
    {
    
    }
}
