/*
 * Builds the manager's object tree under one root for the given server URL and returns it, with
 * the login panel shown and the main panel hidden. CheckLoginPasswordClass is the hub: its fields
 * are wired to the login inputs, the organisation and date texts, the LMS panels, the activation
 * and update dialogs and BuildComplexs. One ErrorShow and one download dialog are each shared by
 * several scripts. The Card object is a hidden template whose two download components point at
 * that shared dialog.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Scene;

// The manager's scene (eLabs), as Unity would load it.
public static class ManagerScene
{
    /// <summary>
    /// server is handed only to CheckLoginPasswordClass and CheckUpdate.
    /// </summary>
    public static GameObject Build(string server)
    {
        var root = Obj("eLabs");
        var login = Obj("LoginPanel", root);
        var main = Obj("MainPanel", root, false);

        var check = Add<CheckLoginPasswordClass>("LoginPassword", root);
        check.server = server;
        check.LoginPanel = login;
        check.MainPanel = main;
        check.login = Add<Text>("Login", login);
        check.password = Add<InputField>("Password", login);
        // ContextMenuUIComponent is added beside both input fields, the password here and the LMS
        // address below.
        check.password.gameObject.AddComponent<ContextMenuUIComponent>();
        // PasswordEye works on the same InputField instance that CheckLoginPasswordClass reads the
        // password from.
        Add<PasswordEye>("PasswordEye", login).inputField = check.password;
        check.ErrorText = Obj("ErrorText", login, false);
        check.ORG = Add<Text>("ORG", main);
        check.DATA = Add<Text>("DATA", main);
        check.LMSBUTTON = Add<Text>("LMSButtonText", main);
        check.LMSCURRENT = Add<Text>("LMSCurrent", main);
        // ROOTCURSES is the Courses object's transform, and complexs.PAPA below is that same
        // object, so BuildComplexs and the login class refer to one container.
        check.ROOTCURSES = Obj("Courses", main).transform;

        var activation = Add<LoadActivationScript>("LoadActivation", root);
        // Unlike the client scene, LoadActivationScript writes into the texts that
        // CheckLoginPasswordClass and ErrorShow also hold.
        activation.t1 = check.ORG;
        activation.t2 = check.DATA;

        var error = Add<ErrorShow>("ErrorShow", root);
        error.dialog = Obj("ErrorDialog", root, false);
        error.t1 = Add<Text>("ErrorTitle", error.dialog);
        error.t2 = Add<Text>("ErrorMessage", error.dialog);
        error.ORG = check.ORG;
        error.DATA = check.DATA;
        check.errorpanel = error;

        var lmsButton = Add<Button>("LMSButton", main);
        check.LMSPANELACT = Add<AboutScript>("LMSActivate", root);
        check.LMSPANELACT.MyObject = Obj("LMSActivatePanel", root, false);
        // Both LMS panels share lmsButton as InstrButton2, and HIDES below lists both panels.
        check.LMSPANELACT.InstrButton2 = lmsButton;
        check.LMSPANELDEACT = Add<AboutScript>("LMSDeactivate", root);
        check.LMSPANELDEACT.MyObject = Obj("LMSDeactivatePanel", root, false);
        check.LMSPANELDEACT.InstrButton2 = lmsButton;
        check.LMSADDRESS = Add<InputField>("LMSAddress", check.LMSPANELACT.MyObject);
        check.LMSADDRESS.gameObject.AddComponent<ContextMenuUIComponent>();
        check.LMS = Add<Text>("LMSHost", check.LMSADDRESS.gameObject);
        check.HIDES = new List<GameObject> { check.LMSPANELACT.MyObject, check.LMSPANELDEACT.MyObject };

        // Passing false creates the dialog object inactive, so its script gets no Awake, Start or
        // Update until it is shown. AAA points back at the login class, so the two reference each
        // other.
        check.actdialog = Add<UpdateProgressScriptACTIVATION>("ActivationDialog", root, false);
        check.actdialog.AAA = check;
        check.actdialog.A = Obj("ActivationProgress", check.actdialog.gameObject);
        // In each dialog, A (the progress part) starts shown and B (the done part) starts hidden;
        // the update dialog below uses the same layout.
        check.actdialog.B = Obj("ActivationDone", check.actdialog.gameObject, false);
        check.actdialog.rot = Obj("ActivationSpinner", check.actdialog.A).transform;
        check.PROCENTTEXT = Add<Text>("ActivationPercent", check.actdialog.A);

        check.UpdateProgressDialog = Add<UpdateProgressScript>("UpdateDialog", root, false);
        check.UpdateProgressDialog.A = Obj("UpdateProgress", check.UpdateProgressDialog.gameObject);
        check.UpdateProgressDialog.B = Obj("UpdateDone", check.UpdateProgressDialog.gameObject, false);
        check.UpdateProgressDialog.rot = Obj("UpdateSpinner", check.UpdateProgressDialog.A).transform;
        check.PROCENTTEXTU = Add<Text>("UpdatePercent", check.UpdateProgressDialog.A);
        check.Text3 = Add<Text>("UpdateText", check.UpdateProgressDialog.A);
        check.Text4 = Add<Text>("UpdateDoneText", check.UpdateProgressDialog.B);

        var download = Add<DownloadScormTincanDialog>("DownloadDialog", root);
        // The three sub-panels are hidden, and so is their parent Panel0. Showing one of them
        // leaves it inactive in the hierarchy until Panel0 is shown too.
        download.Panel0 = Obj("DownloadPanel", root, false);
        download.Panel1 = Obj("DownloadAsk", download.Panel0, false);
        download.Panel2 = Obj("DownloadProgress", download.Panel0, false);
        download.Panel3 = Obj("DownloadDone", download.Panel0, false);
        download.PROCENTTEXT = Add<Text>("DownloadPercent", download.Panel2);
        download.rot = Obj("DownloadSpinner", download.Panel2).transform;
        download.t3 = Add<Text>("DownloadDoneText", download.Panel3);
        download.errorpanel = error;

        var complexs = Add<BuildComplexs>("Complexs", root);
        check.COMPLEXS = complexs;
        complexs.PAPA = check.ROOTCURSES.gameObject;
        // Card is a hidden template; its texts and download components sit two levels down, under
        // CardFrame and CardContent.
        complexs.ETALON = Obj("Card", root, false);
        var card = Obj("CardContent", Obj("CardFrame", complexs.ETALON));
        Add<Image>("ImageImage", card);
        var box = Add<CheckBoxScript>("ImageZ", card);
        box.A = Obj("CheckMark", box.gameObject);
        complexs.KursName = Add<Text>("KursText", card);
        complexs.TextDiscription = Add<Text>("Description", card);
        complexs.LicenseCount = Add<Text>("LicenseCount", card);
        complexs.LMSname = Add<Text>("LMSname", card);
        // The SCORM and xAPI components differ only in filenameForSave. Both use the one download
        // dialog, which lies outside the card, so clones made by Object.Instantiate keep pointing
        // at it.
        complexs._scorm = Add<DownloadScormTincan>("SCORM", card);
        complexs._scorm.filenameForSave = "scorm.zip";
        complexs._scorm.dialog = download;
        complexs._xapi = Add<DownloadScormTincan>("xAPI", card);
        complexs._xapi.filenameForSave = "xapi.zip";
        complexs._xapi.dialog = download;

        Add<CheckUpdate>("CheckUpdate", root).server = server;
        var menu = Add<ContextMenuUI>("ContextMenuUI", root);
        // contextMenu is a non-public instance field, set by reflection. If ContextMenuUI had no
        // field of that name, GetField would return null and the SetValue call would throw a
        // NullReferenceException.
        typeof(ContextMenuUI).GetField("contextMenu", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(menu, Obj("ContextMenu", root).transform);
        Add<ScrollButtonScript>("ScrollButton", root).bar = Add<Scrollbar>("Scrollbar", main);
        Add<ExitPanel>("ExitPanel", root).MyObject = Obj("ExitDialog", root, false);
        Add<ToTrayScript>("ToTray", root);
        Add<mailtoscript>("Mail", root);
        Add<EMAKETsite>("Site", root);
        return root;
    }
}
