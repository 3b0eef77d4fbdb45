/*
 * Builds the client's object tree under one root and returns it. Obj and Add from Scene create
 * each named object, most scripts sitting on their own child of the root, and each script field is
 * then pointed at the objects, texts, buttons and sliders it drives. Panels, dialogs and the Kurs
 * and Lab templates are created inactive, so the frame loop gives their scripts no Awake, Start or
 * Update until a script shows them.
 */
using UnityEngine;
using UnityEngine.UI;
using static Scene;

// The client's scene (eLabsClient), as Unity would load it.
public static class ClientScene
{
    public static GameObject Build()
    {
        var root = Obj("eLabsClient");
        // Size casts the transform to RectTransform, so it works only on objects that carry one.
        Size(root, 1920, 1080);
        var loginWindow = Obj("LoginWindow", root);
        // ListOfLabs starts hidden while LoginWindow is shown; the List given to
        // BuildComplexsClient as PAPA and to KursExpandScript as A sits inside this hidden panel.
        var labs = Obj("ListOfLabs", root, false);
        var list = Obj("List", labs);
        Size(list, 900, 600);

        var login = Add<LoginScript>("Login", root);
        login.LoginPasswordWindow = loginWindow;
        login.ListOfLabs = labs;
        login.LoginText = Add<Text>("LoginText", loginWindow);
        login.PasswordText = Add<Text>("PasswordText", loginWindow);
        login.TextErrorLogin = Obj("LoginError", loginWindow, false);

        var start = Add<StartLabPanelScript>("StartLab", root);
        start.MyObject = Obj("StartLabPanel", root, false);
        start.LabText = Add<Text>("StartLabText", start.MyObject);

        var builder = Add<BuildComplexsClient>("Courses", root);
        builder.PAPA = list;
        builder.ETALON_KURS = Obj("Kurs", root, false);
        // Object.Instantiate copies a tree and redirects fields that point inside it to the
        // copies. On a clone of this template, kurs, B, C, image and image2 refer to the clone's
        // own parts, while A keeps pointing at the shared list.
        builder.script = builder.ETALON_KURS.AddComponent<KursExpandScript>();
        builder.script.kurs = builder.ETALON_KURS;
        builder.script.A = list;
        builder.script.B = Obj("KursHeader", builder.ETALON_KURS);
        builder.script.C = Obj("KursLine", builder.ETALON_KURS);
        builder.script.image = Obj("KursOpen", builder.script.B, false);
        builder.script.image2 = Obj("KursClosed", builder.script.B);
        builder.KursName = Add<Text>("KursText", builder.script.B);
        builder.ETALON_LAB = Obj("Lab", root, false);
        builder.script2 = builder.ETALON_LAB.AddComponent<LabListElementClass>();
        // StartLabPanel and scr point outside the Lab template, so a clone made by
        // Object.Instantiate keeps them, and every lab entry shares the one start panel and
        // StartLabPanelScript.
        builder.script2.StartLabPanel = start.MyObject;
        builder.script2.scr = start;
        builder.LabName = Add<Text>("LabText", builder.ETALON_LAB);

        var activation = Add<LoadActivationScript>("LoadActivation", root);
        activation.t1 = Add<Text>("Organisation", root);
        activation.t2 = Add<Text>("Date", root);

        var settings = Add<SettingsScript>("Settings", root);
        settings.MyObject = Obj("SettingsPanel", root, false);
        settings.Slider1 = Add<Slider>("Slider1", settings.MyObject);
        settings.Slider1Image = Add<Image>("Slider1Image", settings.MyObject);
        settings.Slider2 = Add<Slider>("Slider2", settings.MyObject);
        settings.Slider3 = Add<Slider>("Slider3", settings.MyObject);
        settings.Slider3Image = Add<Image>("Slider3Image", settings.MyObject);
        settings.Text1 = Add<Text>("Text1", settings.MyObject);
        settings.Text2 = Add<Text>("Text2", settings.MyObject);
        settings.Text3 = Add<Text>("Text3", settings.MyObject);
        // The button is a child of the root, not of the hidden SettingsPanel, so it stays active
        // while the panel is hidden; MethodButton and AboutButton follow the same layout.
        settings.InstrButton2 = Add<Button>("SettingsButton", root);

        var methods = Add<MethodPanelScript>("Methods", root);
        methods.MyObject = Obj("MethodPanel", root, false);
        methods.InstrButton2 = Add<Button>("MethodButton", root);
        var instructions = Add<Instructions1Script>("Instructions", root);
        instructions.CanvasObject = Obj("InstructionsCanvas", root, false);
        instructions.ImagesObject = Obj("InstructionsImages", root, false);
        Add<ShowPDF>("ShowPDF", root);
        var zoom = Add<ZoomPDF>("ZoomPDF", root);
        // Pages goes under InstructionsImages, which is hidden, so its pages become active in the
        // hierarchy only when that object is shown.
        zoom.MyObject2 = Obj("Pages", instructions.ImagesObject);
        Size(Obj("Page1", zoom.MyObject2), 600, 800);
        Size(Obj("Page2", zoom.MyObject2), 600, 800);
        // One statement creates a Scrollbar under the hidden instructions images and hands it to
        // the ScrollButton script as bar.
        Add<ScrollButtonScript>("ScrollButton", root).bar = Add<Scrollbar>("Scrollbar", instructions.ImagesObject);

        var about = Add<AboutScript>("About", root);
        about.MyObject = Obj("AboutPanel", root, false);
        about.InstrButton2 = Add<Button>("AboutButton", root);
        var keys = Add<FKeysScript>("FKeys", root);
        // FKeysScript receives GameObjects, not components: .gameObject on each Add result gives
        // the object holding the new script, as for Setting, metodpanel, about and minimiz.
        keys.SITE = Add<EMAKETsite>("Site", root).gameObject;
        keys.Setting = settings.gameObject;
        keys.metodpanel = methods.gameObject;
        keys.about = about.gameObject;
        keys.minimiz = Add<ToTrayScript>("ToTray", root).gameObject;
        // EMAKETspecial gets its own hidden SitePanel, a different object from the Site object
        // given to FKeysScript.
        Add<EMAKETspecial>("Special", root).SITE = Obj("SitePanel", root, false);
        Add<ExitPanel>("ExitPanel", root).MyObject = Obj("ExitDialog", root, false);
        Add<ExitScript>("Exit", root);
        Add<SpecialText>("SpecialText", root).TEXT = Add<Text>("MenuText", root);
        Add<ListItemScript>("ListItem", root).t = Add<Text>("HoverText", root);
        var fix = Add<FIXX>("FIXX", root);
        // FIXX gets the root itself as A and a new, active TopBar as Z.
        fix.A = root;
        fix.Z = Obj("TopBar", root);
        return root;
    }
}
