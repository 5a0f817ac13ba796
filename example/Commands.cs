// The example does Unity's part: it turns a typed command into the host's input, then runs a frame.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
    public static void Run(string line)
    {
        // Text after the first '#' is dropped and runs of spaces collapse, so "click 1.5 -2  #
        // lever" gives click, 1.5, -2; a blank or comment-only line returns without a frame.
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            // A missing argument throws IndexOutOfRangeException and a bad number throws
            // FormatException; Program catches both and prints the command list.
            case "press":
                Player.Press(words[1]);
                break;
            case "slide":
                Player.Slide(words[1], Number(words[2]));
                break;
            case "click":
            case "move":
                // Both commands set the mouse position; only click marks the button down, and
                // Player.Frame clears it after one frame.
                Player.Mouse(Number(words[1]), Number(words[2]), words[0] == "click");
                break;
            case "wait":
                // Runs round(seconds / deltaTime) frames in all: this loop runs one fewer and the
                // frame at the end of Run adds the last, so a count of 5 gives 4 plus 1, and a
                // count of 0 or 1 still gets that last frame.
                for (int frames = (int)Math.Round(Number(words[1]) / Time.deltaTime); frames > 1 && !Player.quit; frames--)
                {
                    Player.Frame();
                }
                break;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(words[1]));
                break;
            case "show":
                // Runs its frame before printing, then returns so no second frame follows.
                Player.Frame();
                Show();
                return;
            default:
                throw new FormatException();
        }
        Player.Frame();
    }

    static float Number(string word)
    {
        // Invariant culture, so a decimal point parses the same whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        GameObject global = GameObject.FindGameObjectWithTag("Global");
        if (global)
        {
            GlobalVars vars = global.GetComponent<GlobalVars>();
            Console.WriteLine("money " + vars.money + ", gameNum " + vars.gameNum + ", wins " + vars.wins + ", losses " + vars.losses + ", multiplier x" + vars.multiplier);
            // Empty item slots print as "-" so that every slot is still shown.
            Console.WriteLine("items: " + string.Join(", ", vars.items.Select(i => string.IsNullOrEmpty(i) ? "-" : i)));
            Console.WriteLine("games: " + string.Join(", ", vars.games));
            Console.WriteLine("volume: master " + vars.masterVolume + ", music " + vars.musicVolume + ", sfx " + vars.sfxVolume
                + "; menu music " + Music(vars.menuMusic) + ", play music " + Music(vars.playMusic));
        }
        foreach (GameObject g in Player.Objects)
        {
            string shown = "  " + g.name + " " + g.transform.position;
            // The SpriteRenderer's sprite is used first; the Image's sprite is used only when
            // there is no renderer or the renderer has no sprite.
            Sprite sprite = g.GetComponent<SpriteRenderer>()?.sprite ?? g.GetComponent<Image>()?.sprite;
            if (sprite != null)
            {
                shown += " sprite " + sprite.name;
            }
            TMP_Text text = g.GetComponent<TMP_Text>();
            if (text != null && text.text != "")
            {
                shown += " \"" + text.text.Replace("\n", " / ") + "\"";
            }
            Button button = g.GetComponent<Button>();
            if (button != null)
            {
                shown += button.interactable ? " [button]" : " [button, off]";
            }
            Slider slider = g.GetComponent<Slider>();
            if (slider != null)
            {
                shown += " [slider " + slider.value + "]";
            }
            Console.WriteLine(shown);
        }
    }

    static string Music(AudioSource music)
    {
        return (music.isPlaying ? "playing" : "stopped") + " at " + music.volume;
    }
}
