using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class LoadActivationScript : MonoBehaviour
{
    public Text t1;
    public Text t2;
    public Text t3;
    //activation.txt в него запишем результат с сервера активации - последнюю дату успешной апдейт проверки с сервера активации
    //также сохраним код программы - чтобы его отсылать обратно на сервер во избежании подделок
    //1-я строка - дата обновления, 2-я строка - код программы
    void Start ()
    {
        //прочитали файл
        StreamReader reader = new StreamReader(Application.streamingAssetsPath + "/activation.txt");
        // The first line is the date and the second is the code; a missing line yields null and an
        // empty label.
        string date = reader.ReadLine();
        string code = reader.ReadLine();
        reader.Close();

        //записали на экран
        t1.text = date;
        // A missing file makes the StreamReader constructor throw, and neither label is set.
        t2.text = code;
    }

    // Update is called once per frame
    void Update ()
    {

    }
}
