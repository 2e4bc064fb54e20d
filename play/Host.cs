/*
 * Drives the game from text commands. The constructor wires the output, registers the scenes and
 * hooks PrintNewTexts to the end of every engine frame, and Start loads scene 0 and runs one
 * frame. Each command finds its target among active objects and usually runs a frame, so new
 * texts, a finished roll and a landing print as a side effect; Screen prints a full snapshot
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's host part: loads scene 0, runs frames, turns typed commands into clicks, and prints
/// each text as it comes on screen.
/// </summary>
public class Host
{
    readonly TextWriter output;
    /// <summary>
    /// Last text printed for each Text still on screen; a Text that leaves the screen is dropped,
    /// so it prints again when it returns.
    /// </summary>
    readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();
    /// <summary>
    /// Last tile seen for each token, compared on the next frame to spot a move.
    /// </summary>
    readonly Dictionary<Player, int> tiles = new Dictionary<Player, int>();
    bool rolling;

    public Host(TextWriter output)
    {
        this.output = output;
        Engine.Out = output;
        Scenes.Register();
        // PrintNewTexts then runs after every frame, including the frames that commands trigger.
        Engine.FrameEnded = PrintNewTexts;
    }

    public void Start()
    {
        Engine.LoadNow(0);
        Engine.Frame();
    }

    /// <summary>Runs one command; false once the program should end.</summary>
    public bool Command(string line)
    {
        // At most three parts, the last keeping its spaces: "type Name0 Ann Lee" gives Name0 and
        // "Ann Lee".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        // For click and wait the whole rest of the line is the argument, so "click How to play"
        // can match that label.
        string arg = words.Length > 1 ? string.Join(" ", words.Skip(1)) : "";
        switch (words[0])
        {
            case "click": Click(arg); break;
            case "type":
                // Setting the text runs no frame, so its effects print with the next command that
                // runs one.
                InputField field = Visible<InputField>().FirstOrDefault(f => f.name == words[1]);
                if (field == null) output.WriteLine("no input " + words[1]);
                else field.text = words.Length > 2 ? words[2] : "";
                break;
            case "slide":
                Slider slider = Visible<Slider>().FirstOrDefault(s => s.name == words[1]);
                if (slider == null || words.Length < 3) output.WriteLine("no slider " + arg);
                else
                {
                    // Selects the slider first, so value-change handlers see it as the selected
                    // object.
                    EventSystem.current.currentSelectedGameObject = slider.gameObject;
                    slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    Engine.Frame();
                }
                break;
            case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "screen": Screen(); break;
            case "quit": return false;
            default: output.WriteLine("commands: click NAME, type NAME TEXT, slide NAME VALUE, wait SECONDS, screen, quit"); break;
        }
        // Any command ends the program once game code has asked the engine to quit.
        return !Engine.QuitRequested;
    }

    /// <summary>An active button by name or label, else an active 2D collider by name.</summary>
    public void Click(string name)
    {
        // A name match anywhere wins over a label match; among several matches, the first in
        // Visible's order is taken.
        Button button = Visible<Button>().FirstOrDefault(b => b.name == name)
            ?? Visible<Button>().FirstOrDefault(b => Label(b) == name);
        if (button != null)
        {
            EventSystem.current.currentSelectedGameObject = button.gameObject;
            try { button.onClick.Invoke(); }
            catch (Exception e) { Engine.LogException("click " + name, e); }
            // The frame runs even after a handler throws, so changes it made before failing still
            // print.
            Engine.Frame();
            return;
        }
        Collider2D collider = Visible<Collider2D>().FirstOrDefault(c => c.name == name);
        if (collider == null) { output.WriteLine("nothing to click named " + name); return; }
        // Clicks at the collider's position, so "click 12" clicks at tile 12's spot and the engine
        // decides what is hit there.
        Engine.Click(collider.transform.position);
        Engine.Frame();
    }

    static IEnumerable<T> Visible<T>() where T : Component
    {
        return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null);
    }

    static string Label(Button button)
    {
        Transform t = button.transform;
        // Reads the Text on the first child, where Scenes.Btn puts it; null when there is none.
        return t.childCount > 0 && t.GetChild(0).gameObject.GetComponent<Text>() is Text label ? label.text : null;
    }

    static bool OnScreen(Text text)
    {
        // Button labels are left out here and printed beside their button by Screen.
        return text.enabled && text.gameObject.activeInHierarchy && !string.IsNullOrWhiteSpace(text.text)
            && text.transform.parent?.gameObject.GetComponent<Button>() == null;
    }

    static string Describe(Text text)
    {
        return (text.transform.parent != null ? text.transform.parent.name + "/" : "") + text.name + ": " + text.text;
    }

    void PrintNewTexts()
    {
        Dice dice = Visible<Dice>().FirstOrDefault();
        // A roll counts as over on the first frame the animator is found disabled after being
        // enabled; only then are both numbers printed.
        if (dice != null && rolling && !dice.GetComponent<Animator>().enabled)
            output.WriteLine("dice: " + AppController.diceNumber + " and " + AppController.diceNumber2);
        rolling = dice != null && dice.GetComponent<Animator>().enabled;
        foreach (Player player in Visible<Player>())
        {
            // Only a move onto the tile in discussion is reported; a token's first sighting prints
            // nothing.
            if (tiles.TryGetValue(player, out int tile) && tile != player.currentIndex && player.currentIndex == AppController.propertyInDiscussion)
                output.WriteLine(player.playerName + " lands on tile " + player.currentIndex);
            tiles[player] = player.currentIndex;
        }
        var now = new HashSet<Text>();
        foreach (Text text in Visible<Text>().Where(OnScreen))
        {
            now.Add(text);
            if (shown.TryGetValue(text, out string before) && before == text.text) continue;
            shown[text] = text.text;
            output.WriteLine(Describe(text));
        }
        // The keys are listed first, as removing them while enumerating the dictionary would
        // throw.
        foreach (Text gone in shown.Keys.Where(t => !now.Contains(t)).ToList()) shown.Remove(gone);
    }

    /// <summary>What is visible now.</summary>
    public void Screen()
    {
        output.WriteLine("-- screen: " + Engine.SceneName + (Time.timeScale == 0 ? " (paused)" : ""));
        foreach (Text text in Visible<Text>().Where(OnScreen)) output.WriteLine("  " + Describe(text));
        foreach (Button button in Visible<Button>())
        {
            Image icon = button.GetComponent<Image>();
            // An image on the first child, such as a seat's icon, wins over the button's own
            // image.
            if (button.transform.childCount > 0) icon = button.transform.GetChild(0).gameObject.GetComponent<Image>() ?? icon;
            output.WriteLine("  [" + button.name + "]" + (Label(button) is string label && label != "" ? " " + label : "")
                + (icon?.sprite != null ? " <" + icon.sprite.name + ">" : ""));
        }
        foreach (Slider slider in Visible<Slider>()) output.WriteLine("  slider " + slider.name + " " + slider.value + " of " + slider.maxValue);
        foreach (InputField field in Visible<InputField>()) output.WriteLine("  input " + field.name + " \"" + field.text + "\"");
        foreach (Player player in Visible<Player>().Where(p => p.GetComponent<SpriteRenderer>().enabled))
            output.WriteLine("  token " + player.playerName + " on tile " + player.currentIndex + " $" + player.cashInHand);
        // The faces come from the first two children, Die1 and Die2.
        foreach (Dice dice in Visible<Dice>())
            output.WriteLine("  dice " + dice.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite.name
                + " " + dice.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite.name);
        foreach (Plot plot in Visible<Plot>())
        {
            int houses = plot.allHouses == null ? 0 : plot.allHouses.Count(h => h.activeSelf);
            if (houses > 0) output.WriteLine("  tile " + plot.name + ": " + houses + " house(s)");
            if (plot.hotel != null && plot.hotel.activeSelf) output.WriteLine("  tile " + plot.name + ": hotel");
            if (plot.GetComponent<SpriteRenderer>().enabled) output.WriteLine("  tile " + plot.name + ": highlighted");
        }
        // Every animator except the dice's reports its PannelIn flag.
        foreach (Animator animator in Visible<Animator>().Where(a => a.GetComponent<Dice>() == null))
            output.WriteLine("  " + animator.name + (animator.GetBool("PannelIn") ? " in" : " out"));
    }
}
