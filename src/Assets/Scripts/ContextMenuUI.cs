/*
 * Shows a right-click menu for one InputField and applies cut, copy, paste, remove and replace-all
 * to that field's selection. The menu is reached through the static use property, which Awake
 * sets, and the target field must be set with SetInputField first. ShowContextMenu saves the
 * field's text and selected text; each button edits the saved copy and then writes it back to the
 * field in Close.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class ContextMenuUI : MonoBehaviour
{
    [SerializeField]
    private RectTransform contextMenu;

    /// <summary>
    /// The last instance to run Awake; use returns it, and a second instance replaces the first.
    /// </summary>
    private static ContextMenuUI _internal;
    private InputField inputField;
    private int startIndex;
    private int endIndex;
    private int length;
    private string current;
    private string currentSelection;

    public static ContextMenuUI use => _internal;

    public void SetInputField(InputField iField) => inputField = iField;

    /// <summary>
    /// Places the menu beside the pointer, moving it half its size away so that it sits off the
    /// click point. For example, with a 200-wide menu on a 1920-wide screen, a click at x 1800
    /// would reach 2000, so the menu centre goes left to 1700.
    /// </summary>
    public void ShowContextMenu(Vector2 position)
    {
        if (CurrentIndex())
        {
            current = inputField.text;
            currentSelection = SelectionText();
            Vector2 cmSize = contextMenu.sizeDelta;
            if (position.x + cmSize.x > Screen.width)
                contextMenu.position = new Vector2(position.x - cmSize.x / 2, contextMenu.position.y);
            else
                contextMenu.position = new Vector2(position.x + cmSize.x / 2, contextMenu.position.y);

            // Screen y starts at the bottom, so a menu that would extend below 0 is placed above
            // the click point.
            if (position.y - cmSize.y < 0)
                contextMenu.position = new Vector2(contextMenu.position.x, position.y + cmSize.y / 2);
            else
                contextMenu.position = new Vector2(contextMenu.position.x, position.y - cmSize.y / 2);
            contextMenu.gameObject.SetActive(true);
        }
    }

    public void HideContextMenu()
    {
        if (CurrentIndex())
            contextMenu.gameObject.SetActive(false);
    }

    void Awake()
    {
        _internal = this;
        contextMenu.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns false when no field is set. Otherwise it sorts the selection ends so that startIndex
    /// is never greater than endIndex, since the anchor can be after the focus when the user
    /// selects backwards.
    /// </summary>
    private bool CurrentIndex()
    {
        if (inputField == null)
            return false;
        startIndex = Mathf.Min(inputField.selectionFocusPosition, inputField.selectionAnchorPosition);
        endIndex = Mathf.Max(inputField.selectionFocusPosition, inputField.selectionAnchorPosition);
        length = endIndex - startIndex;
        return true;
    }

    private string SelectionText() => inputField.text.Substring(startIndex, length);

    /// <summary>
    /// Replaces the range from startIndex to endIndex in the saved text. For "hello world" with 6
    /// to 11 selected, head is "hello " and tail is "". A null value adds nothing, which is how
    /// Remove deletes the selection.
    /// </summary>
    private void Replace(string newValue)
    {
        // When the cursor is at the end of the text, newValue is appended.
        if (current.Length == startIndex)
        {
            current += newValue;
            return;
        }
        string head = current.Remove(startIndex);
        string tail = current.Remove(0, endIndex);
        current = head + newValue + tail;
    }

    private void Close()
    {
        inputField.text = current;
        contextMenu.gameObject.SetActive(false);
    }

    private void ReplaceAllText(string oldValue, string newValue)
    {
        // With an empty selection, the text is left as it is, since the string cannot be replaced
        // when oldValue is empty.
        if (oldValue.Length > 0)
            current = current.Replace(oldValue, newValue);
    }

    //--------------------------
    // context menu buttons
    //--------------------------

    public void ReplaceAll()
    {
        // Replaces every occurrence of the selected text with the clipboard, not only the selected
        // one.
        ReplaceAllText(currentSelection, GUIUtility.systemCopyBuffer);
        Close();
    }

    public void Remove()
    {
        Replace(null);
        Close();
    }

    public void Paste()
    {
        Replace(GUIUtility.systemCopyBuffer);
        Close();
    }

    public void Cut()
    {
        // Copy, Remove and Close each write the saved text back and hide the menu. The text after
        // Cut is the text without the selection.
        Copy();
        Remove();
        Close();
    }

    public void Copy()
    {
        GUIUtility.systemCopyBuffer = currentSelection;
        Close();
    }

}
