/*
 * Drives an inventory slot button that shows an asset's icon and reacts to presses. Each button
 * finds its asset from the digits after a fixed-length name prefix. On a quick button, a short
 * press sets the world's selected inventory, and a long hold spawns a main picker and marks the
 * button as being swapped. A click on a picker button then fills the marked quick button with the
 * chosen texture id and destroys the picker.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectedItemButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    public enum ButtonType
    {
        MainSelector,
        QuickSelector
    }

    [HideInInspector]
    public byte selectionNumber;
    /// <summary>
    /// Seconds of hold below which a press counts as a click.
    /// </summary>
    private float mouseClickTimeout = 0.25f;
    /// <summary>
    /// Seconds of hold after which a quick button opens the picker.
    /// </summary>
    private float mouseDownTimeout = 2f;
    /// <summary>
    /// Hold time built up in Update; it is reset when the pointer enters a quick button and after
    /// each click.
    /// </summary>
    private float currentMouseDownTimeout;
    private bool mouseInBounds;
    private bool mousePressed;
    private bool buttonClicked;
    public bool isBeingSwapped;
    public ButtonType buttonType = ButtonType.QuickSelector;

    // Use this for initialization

    void Start()
    {
        currentMouseDownTimeout = 0f;
        PopulateButton();
    }

    void PopulateButton()
    {
        string digits = string.Empty;
        if (buttonType == ButtonType.QuickSelector)
        {
            // Quick buttons skip a 7-character prefix, so a 9-character name leaves its last 2
            // characters as the index; Convert.ToInt32 throws if those are not digits.
            digits = this.name.Substring(7, this.name.Length - 7);
        }
        else
        {
            // Main picker buttons skip a 9-character prefix instead.
            digits = this.name.Substring(9, this.name.Length - 9);
        }
        int index = System.Convert.ToInt32(digits);
        // An index past the asset list leaves the button unchanged.
        if (index >= World.currentWorld.assets.Count)
        {
            return;
        }
        World.AssetBundle asset = World.currentWorld.assets[index];
        if (asset.Icon != null)
        {
            // The selection number changes only when the asset has an icon, so an iconless asset
            // keeps the old one.
            selectionNumber = (byte)asset.TextureId;
            Image image = this.GetComponent<Image>();
            image.sprite = asset.Icon;
        }

    }

    public void PopulateButton(byte selectionNumber)
    {
        // Stored even if no asset matches. The loop keeps scanning, so a later match with an icon
        // overwrites an earlier one, and a match without an icon ends the scan.
        this.selectionNumber = selectionNumber;
        for (int i = 0; i < World.currentWorld.assets.Count; i++)
        {
            World.AssetBundle currentAsset = World.currentWorld.assets[i];
            if (currentAsset.TextureId == selectionNumber)
            {
                if (currentAsset.Icon == null)
                {
                    return;
                }
                Image image = this.GetComponent<Image>();
                image.sprite = currentAsset.Icon;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (mouseInBounds && Input.GetMouseButton(0))
        {
            mousePressed = true;
            // Main buttons stop here, so their hold time never grows.
            if (buttonType == ButtonType.MainSelector)
            {
                return;
            }
            print("Getting Mouse");
            print(currentMouseDownTimeout);
            currentMouseDownTimeout += Time.deltaTime;

            // This runs every frame past 2 seconds, but a picker is only made when none named
            // MainSelect exists; the name set below lets Find and Destroy locate it.
            if (currentMouseDownTimeout > mouseDownTimeout)
            {
                print("Opening selector");
                GameObject selector = GameObject.Find("MainSelect");
                if (selector == null)
                {
                    isBeingSwapped = true;
                    selector = (GameObject)Resources.Load("Prefabs/MainSelect");
                    GameObject selectInstance = Instantiate(selector);
                    selectInstance.name = "MainSelect";
                }
            }
        }
    }

    public void OnPointerEnter(PointerEventData data)
    {
        // Only quick buttons time a hold, so main buttons never open a picker. Their timer
        // stays at zero, so every exit after a press counts as a click.
        mouseInBounds = true;
        mousePressed = false;
        if(buttonType == ButtonType.QuickSelector)
        {
            ResetMouseDownTimeout();
        }
    }

    public void OnPointerExit(PointerEventData data)
    {
        mouseInBounds = false;
        // A click is detected on pointer exit after a press, when less than 0.25 s of hold has built up.
        if (mousePressed && currentMouseDownTimeout < mouseClickTimeout)
        {
            buttonClicked = true;
            if (buttonType == ButtonType.QuickSelector)
            {
                World.currentWorld.selectedInventory = selectionNumber;
                GameObject selectionIndicator = GameObject.Find("QuickSelectionIndicator");
                selectionIndicator.transform.position = this.transform.position;
            }
            else
            {
                // Every quick button marked as being swapped takes the chosen number.
                GameObject[] buttons = GameObject.FindGameObjectsWithTag("QuickSelectButton");
                for (int i = 0; i < buttons.Length; i++)//Find swap button and then fix it
                {
                    SelectedItemButton script = buttons[i].GetComponent<SelectedItemButton>();
                    if (script.isBeingSwapped)
                    {
                        script.PopulateButton(selectionNumber);
                        script.isBeingSwapped = false;
                        Destroy(GameObject.Find("MainSelect"));
                        
                    }
                }
            }
            // A hold that ends without a click keeps its time until the next enter.
            ResetMouseDownTimeout();
        }
    }

    public void ResetMouseDownTimeout()
    {
        currentMouseDownTimeout = 0f;
    }

}
