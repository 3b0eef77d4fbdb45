/*
 * Switches an InputField between plain and masked text, and forces a label refresh so the change
 * shows at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PasswordEye : MonoBehaviour
{
    public InputField inputField;

    public void SHOW()
    {
        inputField.contentType = InputField.ContentType.Standard;
        inputField.ForceLabelUpdate();
    }

    public void HIDE()
    {
        inputField.contentType = InputField.ContentType.Password;
        inputField.ForceLabelUpdate();
    }
}
