/*
 * Tests the client scene against files a test writes into its StreamingAssets folder. Each test
 * prepares files, calls Load(false) to build the scene and run one frame, then calls component
 * methods directly and asserts on texts, active states, sizes, files and the captured console
 * Output. Course() lays out one course folder: a 0.ID header with a name and a number, and
 * numbered lab files with a name, program, parameter and one more line. Links and quitting are
 * checked through the "OpenURL" lines in Output and through Application.quitCalled.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Marked as not for Windows because Course sets Unix file modes and the lab program is a shell
/// script.
/// </summary>
[System.Runtime.Versioning.UnsupportedOSPlatform("windows")]
public class ClientTests : Host
{
    void Course()
    {
        // The course folder is lower-case "physics". The lab files are written 2 before 1, so the
        // listing test's expected order, Ohm law then Kirchhoff, follows the file numbers and not
        // the order of creation.
        Directory.CreateDirectory(Client + "/physics");
        File.WriteAllText(Client + "/physics/0.ID", "Physics\n1\n");
        File.WriteAllText(Client + "/physics/2.ID", "Kirchhoff\nrun.sh\n-k\nlicence\n");
        File.WriteAllText(Client + "/physics/1.ID", "Ohm law\nrun.sh\n-ohm\nlicence\n");
        // The script writes its first argument to out.txt beside itself, so a test can read which
        // parameter the lab was started with.
        File.WriteAllText(Client + "/physics/run.sh", "#!/bin/sh\necho \"$1\" > \"$(dirname \"$0\")/out.txt\"\n");
        // Without the user execute bit the script could not be run as a program.
        File.SetUnixFileMode(Client + "/physics/run.sh", UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
    }

    [Fact]
    public void ActivationInfo_IsReadAtStartInBothApps()
    {
        // No activation file has been written by this test yet, so the manager shows "---" in both
        // fields.
        Load(true);
        Assert.Equal("---", Find<CheckLoginPasswordClass>().ORG.text);
        Assert.Equal("---", Find<CheckLoginPasswordClass>().DATA.text);
        // The activation file holds the organisation on the first line and the date on the second,
        // and the client shows them in t1 and t2 in that order.
        File.WriteAllLines(Client + "/activation.txt", new[] { "Org", "2026-01-01" });
        Load(false);
        Assert.Equal("Org", Find<LoadActivationScript>().t1.text);
        Assert.Equal("2026-01-01", Find<LoadActivationScript>().t2.text);
    }

    [Fact]
    public void InstalledCourses_AreListedWithTheirLabsAndExpand()
    {
        Course();
        // An extra UNZIP folder sits beside the course. The child count of one below shows that it
        // is not listed as a course.
        Directory.CreateDirectory(Client + "/UNZIP");
        Load(false);
        var list = Find<BuildComplexsClient>().PAPA.transform;
        Assert.Equal(1, list.childCount);
        var kurs = list.GetChild(0);
        Assert.Equal("Physics", FindNamed<Text>(kurs.gameObject, "KursText").text);
        // Each child of the course element is searched for a LabText. Children without one give
        // null and are dropped, leaving only the lab names.
        var labs = kurs.Cast<Transform>().Select(t => FindNamed<Text>(t.gameObject, "LabText")).Where(t => t != null);
        Assert.Equal(new[] { "Ohm law", "Kirchhoff" }, labs.Select(t => t.text));
        var expand = kurs.GetComponent<KursExpandScript>();
        expand.Expand();
        // Expanded height is the base 81 plus 58 for each of the two labs, 81 + 116 = 197. The
        // second Expand collapses the element back to 81, so Expand toggles.
        Assert.Equal(81 + 58 * 2, ((RectTransform)kurs).sizeDelta.y);
        expand.Expand();
        Assert.Equal(81, ((RectTransform)kurs).sizeDelta.y);
    }

    [Fact]
    public void StartLab_RunsItsProgramWithItsParameter()
    {
        Course();
        Load(false);
        // The first lab element is Ohm law (file 1). The panel shows its name in «» quotes.
        Find<LabListElementClass>(Find<BuildComplexsClient>().PAPA).START();
        var panel = Find<StartLabPanelScript>();
        Assert.True(panel.MyObject.activeSelf);
        Assert.Equal("«Ohm law»", panel.LabText.text);
        panel.startExe();
        // startExe runs run.sh with "-ohm". echo adds the trailing newline, and the panel is
        // hidden afterwards.
        Assert.Equal("-ohm\n", File.ReadAllText(Client + "/physics/out.txt"));
        Assert.False(panel.MyObject.activeSelf);
    }

    [Fact]
    public void DemoLogin_OpensTheLabsOrClearsTheFields()
    {
        Load(false);
        var login = Find<LoginScript>();
        login.LoginText.text = "demo";
        login.PasswordText.text = "wrong";
        // A wrong password for "demo" shows the error and clears both fields, which the empty
        // concatenation checks at once.
        login.Login();
        Assert.True(login.TextErrorLogin.activeSelf);
        Assert.Equal("", login.LoginText.text + login.PasswordText.text);
        login.LoginText.text = "demo";
        login.PasswordText.text = "demo";
        login.Login();
        Assert.True(login.ListOfLabs.activeSelf);
        Assert.False(login.LoginPasswordWindow.activeSelf || login.TextErrorLogin.activeSelf);
    }

    [Fact]
    public void Settings_AreShownChangedSavedAndRestored()
    {
        Load(false);
        var settings = Find<SettingsScript>();
        settings.Show();
        Assert.True(settings.MyObject.activeSelf);
        // Slider values are fractions shown as percentages after Change, for example 0.5 becomes
        // "50 %". At 0 the text turns red, while 25 % keeps another colour.
        settings.Slider1.value = 0;
        settings.Slider2.value = 0.5f;
        settings.Slider3.value = 0.25f;
        settings.Change();
        Assert.Equal(new[] { "0 %", "50 %", "25 %" }, new[] { settings.Text1.text, settings.Text2.text, settings.Text3.text });
        Assert.Equal(new Color(1, 0, 0), settings.Text1.color);
        Assert.NotEqual(new Color(1, 0, 0), settings.Text3.color);
        settings.Hide();
        Assert.False(settings.MyObject.activeSelf);
        // Building a fresh scene shows the same three values, so Change stores them somewhere that
        // outlives the destroyed scene.
        Load(false);
        settings = Find<SettingsScript>();
        Assert.Equal(new[] { "0 %", "50 %", "25 %" }, new[] { settings.Text1.text, settings.Text2.text, settings.Text3.text });
    }

    [Fact]
    public void MethodsInstructionsAndHelp()
    {
        Load(false);
        var methods = Find<MethodPanelScript>();
        methods.Show();
        Assert.True(methods.MyObject.activeSelf);
        Assert.NotEqual(Color.white, methods.InstrButton2.colors.normalColor);
        // Show toggles: the second call hides the panel and restores InstrButton2's normal colour
        // to white.
        methods.Show();
        Assert.False(methods.MyObject.activeSelf);
        Assert.Equal(Color.white, methods.InstrButton2.colors.normalColor);
        var instructions = Find<Instructions1Script>();
        instructions.ShowHide();
        Assert.True(instructions.CanvasObject.activeSelf && instructions.ImagesObject.activeSelf);
        Find<ShowPDF>().Show();
        // ShowPDF writes an "OpenURL" line with the help file's full path inside the client's
        // StreamingAssets.
        Assert.Contains("OpenURL " + Client + "/eLabsHelp.pdf", Output.ToString());
        Assert.True(File.Exists(Client + "/eLabsHelp.pdf"));
        var zoom = Find<ZoomPDF>();
        var page = (RectTransform)zoom.MyObject2.transform.GetChild(0);
        zoom.ZoomIN();
        // Page widths are compared to three decimal places. ZoomIN gives 540 and ZoomOUT then
        // gives 594.
        Assert.Equal(540, page.sizeDelta.x, 3);
        zoom.ZoomOUT();
        Assert.Equal(594, page.sizeDelta.x, 3);
        var scroll = Find<ScrollButtonScript>();
        scroll.UP();
        Assert.Equal(0.1f, scroll.bar.value, 3);
        scroll.DOWN();
        // From 0.1, two DOWN steps end at 0 and not below it.
        scroll.DOWN();
        Assert.Equal(0, scroll.bar.value);
    }

    [Fact]
    public void AboutAndTheVendorSite()
    {
        Load(false);
        var about = Find<AboutScript>();
        about.Show();
        Assert.True(about.MyObject.activeSelf);
        Assert.NotEqual(Color.white, about.InstrButton2.colors.normalColor);
        about.Hide();
        Assert.False(about.MyObject.activeSelf);
        Assert.Equal(Color.white, about.InstrButton2.colors.normalColor);
        var special = Find<EMAKETspecial>();
        special.ShowSITE();
        Assert.True(special.SITE.activeSelf);
        special.HideSITE();
        Assert.False(special.SITE.activeSelf);
        // The site link is only visible as the "OpenURL" line written to Output.
        Find<EMAKETsite>().Show();
        Assert.Contains("OpenURL https://labs-vendor.example/", Output.ToString());
        // The mail link lives in the manager scene, so the scene is rebuilt as the manager. Output
        // keeps its earlier lines, and Contains only checks that the mailto line is among them.
        Load(true);
        Find<mailtoscript>().MAIL();
        Assert.Contains("OpenURL mailto:store@labs-vendor.example", Output.ToString());
    }

    [Fact]
    public void FunctionKeys_OpenTheirPanelsAndQuit()
    {
        Load(false);
        foreach (var key in new[] { KeyCode.F1, KeyCode.F4, KeyCode.F5, KeyCode.F6, KeyCode.F10 })
        {
            // A frame is run after each press so the scene's per-frame code sees the key before
            // the next one. Together the five keys open three panels, the site link, and quit.
            Input.Press(key);
            Application.RunFrame();
        }
        Assert.True(Find<MethodPanelScript>().MyObject.activeSelf);
        Assert.True(Find<SettingsScript>().MyObject.activeSelf);
        Assert.True(Find<AboutScript>().MyObject.activeSelf);
        Assert.Contains("OpenURL https://labs-vendor.example/", Output.ToString());
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void ExitPanel_ShowsHidesAndQuits()
    {
        Load(false);
        var exit = Find<ExitPanel>();
        exit.Show();
        Assert.True(exit.MyObject.activeSelf);
        exit.Hide();
        // Hiding the exit panel does not quit. Only Close sets quitCalled, which the Host
        // constructor resets for each test.
        Assert.False(exit.MyObject.activeSelf || Application.quitCalled);
        exit.Close();
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void ScreenDetails()
    {
        Load(false);
        Assert.Equal(1920, ((RectTransform)Find<FIXX>().Z.transform).sizeDelta.x);
        var text = Find<SpecialText>();
        text.Active();
        Assert.Equal(Color.white, text.TEXT.color);
        text.inActive();
        // inActive sets the grey 140, 146, 153 on the 0–255 scale, given here as fractions of 255.
        Assert.Equal(new Color(140 / 255f, 146 / 255f, 153 / 255f), text.TEXT.color);
        var item = Find<ListItemScript>();
        // Hovering swaps the item's text between two fixed strings.
        item._OnMouseEnter();
        Assert.Equal("dfsdf", item.t.text);
        item._OnMouseExit();
        Assert.Equal("23424234", item.t.text);
    }
}
