/*
 * Builds one simulated scene and prints four lines showing what a sequence of presses does to the
 * buttons. LoadScene fills the static GameObject.scene and Example.buttons. Press then plays
 * pointer events and frames against that shared state. Describe and Pickers read the results. The
 * order matters: each step starts from the state the previous press left behind.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

Example.LoadScene();
SelectedItemButton[] buttons = Example.buttons;
Console.WriteLine("1. " + string.Join(", ", buttons.Select(Example.Describe)));
// Pressing with one frame is a tap of 0.1 s of simulated time.
Example.Press(buttons[1], 1);
Console.WriteLine($"2. selected {World.currentWorld.selectedInventory}, indicator at {GameObject.Find("QuickSelectionIndicator").transform.position}");
// Twenty-five frames of 0.1 s make a 2.5 s hold on QButton0.
Example.Press(buttons[0], 25);
Console.WriteLine($"3. pickers {Example.Pickers()}, QButton0 swapping {buttons[0].isBeingSwapped}");
Example.Press(buttons[6], 1);
Console.WriteLine($"4. {Example.Describe(buttons[0])}, swapping {buttons[0].isBeingSwapped}, pickers {Example.Pickers()}");

// Plays the engine's part for one scene.
public static class Example
{
    /// <summary>
    /// Indices 0 to 3 are the quick buttons QButton0 to QButton3, and 4 to 6 are MainSlot_0 to
    /// MainSlot_2.
    /// </summary>
    public static SelectedItemButton[] buttons;

    // From an empty scene: a world of three items, the indicator, four quick buttons and three picker buttons.
    public static void LoadScene()
    {
        // The scene list is static, so clearing it first keeps objects from an earlier run out of
        // Find and Pickers.
        GameObject.scene.Clear();
        World world = new GameObject("World").AddComponent<World>();
        string[] items = { "grass", "stone", "wood" };
        for (int i = 0; i < items.Length; i++)
        {
            // TextureId is i + 1, so grass, stone and wood get 1, 2 and 3.
            world.assets.Add(new World.AssetBundle { TextureId = i + 1, Icon = new Sprite { name = items[i] } });
        }
        new GameObject("QuickSelectionIndicator");
        buttons = new SelectedItemButton[7];
        for (int i = 0; i < buttons.Length; i++)
        {
            // For example, i = 5 gives "MainSlot_1", and i = 2 gives "QButton2".
            GameObject button = new GameObject(i < 4 ? "QButton" + i : "MainSlot_" + (i - 4));
            button.transform.position = new Vector3(i, 0, 0);
            button.AddComponent<Image>();
            buttons[i] = button.AddComponent<SelectedItemButton>();
            if (i < 4)
            {
                button.tag = "QuickSelectButton";
            }
            else
            {
                buttons[i].buttonType = SelectedItemButton.ButtonType.MainSelector;
            }
        }
        // Start is sent only after all seven buttons and the indicator exist, so any Start can
        // find each of them.
        foreach (SelectedItemButton button in buttons)
        {
            button.gameObject.SendMessage("Start");
        }
    }

    // Pointer enter, frames of 0.1 s with the mouse button down, mouse up, pointer exit.
    public static void Press(SelectedItemButton button, int frames)
    {
        button.OnPointerEnter(new PointerEventData());
        Input.buttonsDown[0] = true;
        Time.deltaTime = 0.1f;
        for (int i = 0; i < frames; i++)
        {
            // ToArray takes a snapshot, so objects that an Update adds to or removes from the
            // scene don't break the loop.
            foreach (GameObject gameObject in GameObject.scene.ToArray())
            {
                gameObject.SendMessage("Update");
            }
        }
        Input.buttonsDown[0] = false;
        button.OnPointerExit(new PointerEventData());
    }

    /// <summary>
    /// A button with no sprite prints "blank".
    /// </summary>
    public static string Describe(SelectedItemButton button) => $"{button.name} {button.GetComponent<Image>().sprite?.name ?? "blank"} #{button.selectionNumber}";

    /// <summary>
    /// Counts picker objects by their name "MainSelect".
    /// </summary>
    public static int Pickers() => GameObject.scene.Count(g => g.name == "MainSelect");
}
