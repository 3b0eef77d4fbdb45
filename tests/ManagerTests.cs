/*
 * Tests the manager scene against a Responder that every test instance creates for itself, against
 * the LicensingServer started by StartStandIn, or against a port nobody listens on. LogIn builds
 * the manager for a given address, fills the login fields and calls CheckLoginPassword. Most tests
 * then wait with Until for the licence card built from the license/view reply. Card helpers read
 * the first child of ROOTCURSES. Activation, update and LMS tests assert on the recorded Calls,
 * the card texts, and the files written into both apps' StreamingAssets.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ManagerTests : Host
{
    /// <summary>
    /// A field initialiser, so each test gets a fresh server on its own port with Installed at 0.
    /// </summary>
    Responder server = new Responder();
    CheckLoginPasswordClass check;

    Transform Card => check.ROOTCURSES.GetChild(0);
    T InCard<T>(string name) where T : Component => FindNamed<T>(Card.gameObject, name);
    /// <summary>
    /// Also requires exactly one card, so it stays false while the list is empty or being rebuilt.
    /// </summary>
    bool CardSays(string name, string text) => check.ROOTCURSES.childCount == 1 && InCard<Text>(name).text == text;

    void LogIn(string server, string login = "user", string password = "pass")
    {
        Load(true, server);
        check = Find<CheckLoginPasswordClass>();
        check.login.text = login;
        check.password.text = password;
        check.CheckLoginPassword();
    }

    void LogIn()
    {
        LogIn(server.Url);
        // The card only appears after the asynchronous license/view reply, so frames must run
        // first.
        Until(() => check.ROOTCURSES.childCount == 1);
    }

    void Activate()
    {
        LogIn();
        // Clicking ImageZ checks the card's course, which ACTIVATIONALL then activates.
        InCard<CheckBoxScript>("ImageZ").CLICK();
        check.ACTIVATIONALL();
        // The count can only reach "1 из 2" after the Responder has raised Installed and the list
        // has been fetched again.
        Until(() => check.actdialog.B.activeSelf && CardSays("LicenseCount", "1 из 2"));
    }

    [Fact]
    public void LoginAccepted_OpensTheMainPanel()
    {
        LogIn();
        Assert.False(check.LoginPanel.activeSelf);
        Assert.True(check.MainPanel.activeSelf);
        Assert.Equal("Org", check.ORG.text);
    }

    [Fact]
    public void LoginWithEmptyFields_ShowsTheError()
    {
        LogIn(server.Url, "", "");
        Assert.True(check.ErrorText.activeSelf);
        // Empty fields are rejected before any auth request is sent.
        Assert.DoesNotContain(server.Calls, c => c.StartsWith("auth"));
    }

    [Fact]
    public void LoginRefusedByTheStandIn_ShowsTheError()
    {
        // LicensingServer answers the auth call with an error status. The login error shows, but
        // not the connection-error dialog.
        LogIn(StartStandIn(Dir));
        Until(() => check.ErrorText.activeSelf);
        Assert.False(check.MainPanel.activeSelf);
        Assert.False(check.errorpanel.dialog.activeSelf);
    }

    [Fact]
    public void LoginWithNoServer_ShowsTheConnectionError()
    {
        // No listener answers on this port, so the connection-error dialog shows with its title
        // and the login error text is also set.
        LogIn("http://127.0.0.1:" + FreePort());
        Until(() => check.errorpanel.dialog.activeSelf);
        Assert.Equal("Связь с сервером.", check.errorpanel.t1.text);
        Assert.True(check.ErrorText.activeSelf);
    }

    [Fact]
    public void LicenceCards_ShowEachLicence()
    {
        LogIn();
        // The image is fetched separately from /image.png, so the test waits for the sprite. The
        // test checks that its texture is 1 pixel wide.
        Until(() => InCard<Image>("ImageImage").sprite != null);
        Assert.Equal(1, InCard<Image>("ImageImage").sprite.texture.width);
        Assert.Equal("Physics", InCard<Text>("KursText").text);
        Assert.Equal("Electricity", InCard<Text>("Description").text);
        Assert.Equal("0 из 2", InCard<Text>("LicenseCount").text);
        // Lms is "false" in the getkey reply, which gives the inactive label and the activate-LMS
        // button text.
        Assert.Equal("Неактивна", InCard<Text>("LMSname").text);
        Assert.Equal("Активировать LMS", check.LMSBUTTON.text);
        Assert.Equal(server.Url + "/scorm.zip", InCard<DownloadScormTincan>("SCORM").filenameForDownload);
        Assert.Equal(server.Url + "/xapi.zip", InCard<DownloadScormTincan>("xAPI").filenameForDownload);
    }

    [Fact]
    public void ActivateCheckedCourse_UnpacksItForTheClient()
    {
        Activate();
        // The activation file gets the organisation from the getkey reply and today's date, and
        // the same two lines go to both apps.
        string[] activation = { "Org", DateTime.Now.ToString("yyyy-MM-dd") };
        Assert.Equal(activation, File.ReadAllLines(Manager + "/activation.txt"));
        Assert.Equal(activation, File.ReadAllLines(Client + "/activation.txt"));
        // The token is the KEY from getkey and the product is the licence's product_id 7.
        Assert.Contains(server.Calls, c => c.StartsWith("license/activate token=KEY&product=7&mac="));
        // The client scene lists the course unpacked from the Responder's zip.
        Load(false);
        Assert.Equal("Physics", FindNamed<Text>(Find<BuildComplexsClient>().PAPA, "KursText").text);
    }

    [Fact]
    public void ActivateWithNothingChecked_ClosesTheDialog()
    {
        // With nothing checked, the dialog goes straight to its finished panel B.
        LogIn();
        check.ACTIVATIONALL();
        Assert.True(check.actdialog.B.activeSelf);
        Assert.DoesNotContain(server.Calls, c => c.StartsWith("license/activate"));
    }

    [Fact]
    public void ActivateWithNoSeatLeft_ClosesTheDialog()
    {
        // All seats are taken (2 of 2), so no activation request is sent even though the course is
        // checked.
        server.Installed = 2;
        LogIn();
        InCard<CheckBoxScript>("ImageZ").CLICK();
        check.ACTIVATIONALL();
        Assert.True(check.actdialog.B.activeSelf);
        Assert.DoesNotContain(server.Calls, c => c.StartsWith("license/activate"));
    }

    [Fact]
    public void DeactivateLastCourse_DeletesItAndResetsActivation()
    {
        Activate();
        // The second click unchecks and rechecks nothing new: it toggles the checkbox on again
        // after reload, selecting the installed course.
        InCard<CheckBoxScript>("ImageZ").CLICK();
        check.DEACTIVATIONALL();
        // Removing the last course deletes its client folder and writes "---" twice into both
        // activation files.
        Assert.False(Directory.Exists(Client + "/Physics"));
        Assert.Equal(new[] { "---", "---" }, File.ReadAllLines(Manager + "/activation.txt"));
        Assert.Equal(new[] { "---", "---" }, File.ReadAllLines(Client + "/activation.txt"));
        Until(() => CardSays("LicenseCount", "0 из 2"));
        Assert.Contains(server.Calls, c => c.StartsWith("license/deactivate token=KEY&product=7"));
    }

    [Fact]
    public void UpdateNewerCourse_FetchesItAgain()
    {
        // The local header says version 1 and the Responder offers 2, so the course counts as
        // newer.
        Directory.CreateDirectory(Client + "/Physics");
        File.WriteAllText(Client + "/Physics/0.ID", "Physics\n1\n");
        LogIn();
        check.UPDATEALL();
        // The progress text is set at once, before the re-download finishes.
        Assert.Equal("Идет процесс установки обновления. Пожалуйста, дождитесь завершения…", check.Text3.text);
        Until(() => check.UpdateProgressDialog.B.activeSelf);
        // The course is fetched again through license/activate, and the new header's second line
        // is "2".
        Assert.Equal("2", File.ReadAllLines(Client + "/Physics/0.ID")[1]);
    }

    [Fact]
    public void UpdateWithNothingNewer_FinishesAtOnce()
    {
        Directory.CreateDirectory(Client + "/Physics");
        // Local version 2 equals the offered version, so the update finishes without any request.
        File.WriteAllText(Client + "/Physics/0.ID", "Physics\n2\n");
        LogIn();
        check.UPDATEALL();
        Assert.True(check.UpdateProgressDialog.B.activeSelf);
        Assert.DoesNotContain(server.Calls, c => c.StartsWith("license/activate"));
    }

    [Fact]
    public void Lms_OpensThePanelForItsStateAndSwitches()
    {
        LogIn();
        // LMSSS opens the activation panel while the LMS is inactive and the deactivation panel
        // once it is active.
        check.LMSSS();
        Assert.True(check.LMSPANELACT.MyObject.activeSelf);
        check.LMS.text = "lms.local";
        check.ACTIVATIONLMS();
        Until(() => CardSays("LMSname", "Активна"));
        // The host typed into the LMS field reaches the server in the form body.
        Assert.Equal("lms.local", server.LmsHost);
        Assert.Equal("Деактивировать LMS", check.LMSBUTTON.text);
        Assert.False(check.LMSPANELACT.MyObject.activeSelf);
        check.LMSSS();
        Assert.True(check.LMSPANELDEACT.MyObject.activeSelf);
        check.DEACTIVATIONLMS();
        Until(() => CardSays("LMSname", "Неактивна"));
        Assert.Equal("Активировать LMS", check.LMSBUTTON.text);
    }

    [Fact]
    public void DownloadScormPackage_SavesItOnTheDesktop()
    {
        LogIn();
        // SHOW opens the dialog on Panel1. Begin downloads the card's SCORM link to the desktop
        // and ends on Panel3.
        InCard<DownloadScormTincan>("SCORM").SHOW();
        var dialog = Find<DownloadScormTincanDialog>();
        Assert.True(dialog.Panel1.activeSelf);
        dialog.Begin();
        Until(() => dialog.Panel3.activeSelf);
        Assert.Equal("package /scorm.zip", File.ReadAllText(Desktop + "/scorm.zip"));
        Assert.Equal("Файл сохранен как scorm.zip на рабочем столе.", dialog.t3.text);
    }

    [Fact]
    public void DownloadOfAMissingPackage_ShowsTheErrorAndSavesNothing()
    {
        LogIn();
        // The link now points at LicensingServer serving Dir, which has no scorm.zip and answers
        // 404.
        InCard<DownloadScormTincan>("SCORM").filenameForDownload = StartStandIn(Dir) + "/scorm.zip";
        InCard<DownloadScormTincan>("SCORM").SHOW();
        var dialog = Find<DownloadScormTincanDialog>();
        dialog.Begin();
        Until(() => dialog.errorpanel.dialog.activeSelf);
        Assert.False(dialog.Panel3.activeSelf);
        Assert.False(File.Exists(Desktop + "/scorm.zip"));
    }

    [Fact]
    public void ErrorReport_IsWrittenOnTheDesktop()
    {
        Load(true);
        var error = Find<ErrorShow>();
        // SHOW puts the message into t2, and OK hides the dialog and writes the report.
        error.SHOW("Title", "Message", "Detail");
        Assert.True(error.dialog.activeSelf);
        Assert.Equal("Message", error.t2.text);
        error.OK();
        Assert.False(error.dialog.activeSelf);
        // The report starts with two "---" lines, followed by the title, message and detail in
        // that order.
        Assert.Equal(new[] { "---", "---", "Title", "Message", "Detail" }, File.ReadAllLines(Desktop + "/report.txt"));
    }

    [Theory]
    [InlineData(true, "My version = \n2\nSite version = \n3")]
    [InlineData(false, "No version.txt")]
    public void UpdateCheck_LogsTheLocalAndSiteVersions(bool local, string expected)
    {
        // LicensingServer serves files from the site folder, so the site version comes from
        // downloads/soft/win/version.txt.
        Directory.CreateDirectory(Dir + "/site/downloads/soft/win");
        File.WriteAllText(Dir + "/site/downloads/soft/win/version.txt", "3");
        // Without a local version.txt, the log says so instead of printing "My version".
        if (local) File.WriteAllText(Manager + "/version.txt", "2");
        Load(true, StartStandIn(Dir + "/site"));
        // The check runs at startup, so frames run until the site version has been logged.
        Until(() => Output.ToString().Contains("Site version = \n3"));
        Assert.Contains(expected, Output.ToString());
    }

    [Fact]
    public void PasswordEye_ShowsAndHidesThePassword()
    {
        Load(true);
        var eye = Find<PasswordEye>();
        eye.SHOW();
        // SHOW makes the password readable, and HIDE masks it again.
        Assert.Equal(InputField.ContentType.Standard, eye.inputField.contentType);
        eye.HIDE();
        Assert.Equal(InputField.ContentType.Password, eye.inputField.contentType);
    }

    /// <summary>
    /// The selection runs from the anchor back to 0, so the default anchor 5 selects the first
    /// "hello". The clipboard is set to "bye" before the right click at (100, 500).
    /// </summary>
    InputField RightClickOnPassword(int anchor = 5)
    {
        Load(true);
        var field = Find<CheckLoginPasswordClass>().password;
        field.text = "hello hello";
        field.selectionAnchorPosition = anchor;
        field.selectionFocusPosition = 0;
        GUIUtility.systemCopyBuffer = "bye";
        field.GetComponent<ContextMenuUIComponent>().OnPointerClick(new PointerEventData { button = PointerEventData.InputButton.Right, position = new Vector2(100, 500) });
        return field;
    }

    [Fact]
    public void ContextMenu_OpensAtThePointerAndLeftClickHidesIt()
    {
        var field = RightClickOnPassword();
        var menu = Find<Transform>("ContextMenu");
        Assert.True(menu.gameObject.activeSelf);
        // The menu opens at the pointer position.
        Assert.Equal(100, menu.position.x);
        Assert.Equal(500, menu.position.y);
        field.GetComponent<ContextMenuUIComponent>().OnPointerClick(new PointerEventData { button = PointerEventData.InputButton.Left });
        Assert.False(menu.gameObject.activeSelf);
    }

    [Theory]
    [InlineData("Copy", "hello hello", "hello")]
    [InlineData("Cut", " hello", "hello")]
    [InlineData("Paste", "bye hello", "bye")]
    [InlineData("Remove", " hello", "bye")]
    [InlineData("ReplaceAll", "bye bye", "bye")]
    [InlineData("ReplaceAll", "hello hello", "bye", 0)]
    public void ContextMenu_EditsTheSelection(string command, string text, string buffer, int anchor = 5)
    {
        // The command runs by name on ContextMenuUI.use. Copy keeps the text and copies "hello".
        // Cut and Remove drop the selected "hello", and only Cut changes the clipboard. Paste puts
        // "bye" in place of the selection. ReplaceAll turns every "hello" into "bye", and with
        // anchor 0, an empty selection, it changes nothing.
        var field = RightClickOnPassword(anchor);
        typeof(ContextMenuUI).GetMethod(command).Invoke(ContextMenuUI.use, null);
        Assert.Equal(text, field.text);
        Assert.Equal(buffer, GUIUtility.systemCopyBuffer);
        // Each command hides the menu afterwards.
        Assert.False(Find<Transform>("ContextMenu").gameObject.activeSelf);
    }

    [Fact]
    public void ProgressDialogs_SpinAndSwapTheirPanels()
    {
        Load(true);
        check = Find<CheckLoginPasswordClass>();
        // Activating the dialogs starts their spinners, and the test waits until both have turned
        // to a negative z angle.
        check.actdialog.gameObject.SetActive(true);
        check.UpdateProgressDialog.gameObject.SetActive(true);
        Until(() => check.actdialog.rot.eulerAngles.z < 0 && check.UpdateProgressDialog.rot.eulerAngles.z < 0);
        // HIDE and FINISH both swap panel A for panel B.
        check.actdialog.HIDE();
        check.UpdateProgressDialog.FINISH();
        Assert.False(check.actdialog.A.activeSelf || check.UpdateProgressDialog.A.activeSelf);
        Assert.True(check.actdialog.B.activeSelf && check.UpdateProgressDialog.B.activeSelf);
    }
}
