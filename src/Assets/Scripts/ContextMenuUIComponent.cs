/*
 * Opens a shared context menu for the attached InputField at the pointer position on a right
 * click, and hides that menu on a left click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(InputField))]
public class ContextMenuUIComponent : MonoBehaviour, IPointerClickHandler
{
    private InputField inputField;

    private void Awake()
    {
        // RequireComponent guarantees this lookup finds an InputField.
        inputField = GetComponent<InputField>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            // Меню, как в Windows
            ContextMenuUI.use.SetInputField(inputField);
            // SetInputField runs first so the menu is shown already bound to the field that was
            // clicked.
            ContextMenuUI.use.ShowContextMenu(eventData.position);
        }

        if (eventData.button == PointerEventData.InputButton.Left)
        {
            // Скрываем меню, если клик был левой кнопкой мыши
            ContextMenuUI.use.HideContextMenu();
        }
    }
}
