/*
 * Tests tap, hold and picker behaviour through Example.Press on the seven-button scene. Each test
 * reads the selected item, the picker count and the swapping flags.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: one class, each test from a fresh scene.
public class JobTests
{
    readonly SelectedItemButton[] buttons;

    public JobTests()
    {
        // xUnit creates a new instance for each test, so this LoadScene gives every test a fresh
        // scene.
        Example.LoadScene();
        buttons = Example.buttons;
    }

    [Fact]
    public void EachButtonShowsItsItem()
    {
        // QButton1 shows stone, the second item. QButton3 shows blank #0 because there are only
        // three items for four quick buttons.
        Assert.Equal("QButton1 stone #2", Example.Describe(buttons[1]));
        Assert.Equal("MainSlot_2 wood #3", Example.Describe(buttons[6]));
        Assert.Equal("QButton3 blank #0", Example.Describe(buttons[3]));
    }

    [Fact]
    public void OnlyATapSelects()
    {
        // A pointer enter and exit with no mouse press comes before the presses under test.
        buttons[1].OnPointerEnter(null);
        buttons[1].OnPointerExit(null);
        // A ten-frame press lasts 1 s; the test expects neither a selection nor a picker from it.
        Example.Press(buttons[1], 10);
        Assert.Equal(0, World.currentWorld.selectedInventory);
        Assert.Equal(0, Example.Pickers());
        Example.Press(buttons[1], 1);
        Assert.Equal(2, World.currentWorld.selectedInventory);
        Assert.Equal(buttons[1].transform.position, GameObject.Find("QuickSelectionIndicator").transform.position);
    }

    [Fact]
    public void HoldOpensOnePicker()
    {
        Example.Press(buttons[0], 25);
        // A second hold on another button is checked to leave one picker, still marked on
        // QButton0.
        Example.Press(buttons[2], 25);
        Assert.Equal(1, Example.Pickers());
        Assert.True(buttons[0].isBeingSwapped);
        Assert.False(buttons[2].isBeingSwapped);
    }

    [Fact]
    public void PickerTapFillsMarkedButton()
    {
        Example.Press(buttons[0], 25);
        // Hovering over another slot without pressing is checked not to change which slot fills
        // QButton0.
        buttons[5].OnPointerEnter(null);
        buttons[5].OnPointerExit(null);
        Example.Press(buttons[6], 1);
        Assert.Equal("QButton0 wood #3", Example.Describe(buttons[0]));
        Assert.False(buttons[0].isBeingSwapped);
        Assert.Equal(0, Example.Pickers());
    }
}
