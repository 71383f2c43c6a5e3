// The start: plays the engine's part for the game's scripts. It builds and starts the scene that
// they expect, then takes each line of standard input as a button press ("giveReward 80000"),
// sends it to both objects and prints the screen, until the input ends or the player quits.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Builds the persistent "DonotDestroyOBj" with userValues and its labels, and the upgrade
    /// screen with upgradeUI, its hidden panels and buttons and its labels, then calls Start on
    /// each as the engine does. Returns both objects, the persistent one first.
    /// </summary>
    public static GameObject[] BuildScene()
    {
        GameObject values = new GameObject("DonotDestroyOBj");
        userValues user = values.AddComponent<userValues>();
        user.moneyT = Label("moneyT");
        user.lvlT = Label("lvlT");
        user.hpT = Label("hpT");

        GameObject screen = new GameObject("upgradeScreen");
        upgradeUI ui = screen.AddComponent<upgradeUI>();
        ui.upgrademain = Hidden("upgrademain");
        ui.upgradeengine = Hidden("upgradeengine");
        ui.adviewmenu = Hidden("adviewmenu");
        ui.showAdButton = Hidden("showAdButton");
        ui.returnbutton = Hidden("returnbutton");
        ui.currentHP = Label("currentHP");
        ui.nextHP = Label("nextHP");
        ui.costofHP = Label("costofHP");
        ui.adviewtext = Label("adviewtext");

        values.SendMessage("Start");
        screen.SendMessage("Start");
        return new[] { values, screen };
    }

    static Text Label(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    static GameObject Hidden(string name)
    {
        GameObject part = new GameObject(name);
        part.SetActive(false);
        return part;
    }

    public static void Main()
    {
        GameObject[] scene = BuildScene();
        PrintScreen(scene);
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            string[] press = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (press.Length == 0)
                continue;
            foreach (GameObject target in scene)
                target.SendMessage(press[0], press.Length > 1 ? int.Parse(press[1]) : null);
            PrintScreen(scene);
        }
    }

    static void PrintScreen(GameObject[] scene)
    {
        userValues user = scene[0].GetComponent<userValues>();
        upgradeUI ui = scene[1].GetComponent<upgradeUI>();
        foreach (Text label in new[] { user.moneyT, user.lvlT, user.hpT, ui.currentHP, ui.nextHP, ui.costofHP, ui.adviewtext })
            Console.WriteLine("  " + label.gameObject.name + ": " + label.text);
        string shown = "";
        foreach (GameObject part in new[] { ui.upgrademain, ui.upgradeengine, ui.adviewmenu, ui.showAdButton, ui.returnbutton })
            if (part.activeSelf)
                shown += " " + part.name;
        Console.WriteLine("  shown:" + shown);
        if (Application.loadedLevelName != null)
            Console.WriteLine("  level loaded: " + Application.loadedLevelName);
    }
}
