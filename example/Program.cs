// The host's part, as Unity's player would play it: builds the farm's scene, enters InitGame, then
// takes the player's lines from standard input (see the README) until the input ends.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityGameFramework.Runtime;

public static class FarmScene
{
    /// <summary>
    /// The scene Unity would load; engine scenes are not written, so it is built here.
    /// </summary>
    public static void Build()
    {
        GameObject formLand = new GameObject("Form_land");
        formLand.AddComponent<LandListEvent>();
        formLand.AddComponent<FarmControl>();
        GameObject dialog = new GameObject("dialog");
        dialog.AddComponent<DialogControl>();
        GameObject dialogTv = new GameObject("dialogTv");
        dialogTv.transform.SetParent(dialog.transform);
        dialogTv.SetActive(false);
        dialogTv.AddComponent<Text>();
        // FloatType subscribes in its Start before EventManager's Start raises the updates.
        new GameObject("FloatType").AddComponent<FloatType>();
        new GameObject("EventManager").AddComponent<EventManager>();
        GameObject framework = new GameObject("GameFramework");
        framework.AddComponent<EntityComponent>();
        framework.AddComponent<ProcedureComponent>().entranceProcedure = new InitGame();
    }

    public static Entity Plot(int position)
    {
        return GameEntry.GetComponent<EntityComponent>().GetEntity(position);
    }

    static void Main()
    {
        Build();
        // The first frame enters InitGame; the plots write their views on the next.
        Engine.Run(2 * Engine.Step);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int n;
            float seconds;
            if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                Engine.Run(seconds);
                PrintScreen();
            }
            else if (words.Length == 2 && words[0] == "coins" && int.TryParse(words[1], out n))
            {
                CoinNumControl.GetIns().addMyCoin(n);
            }
            else if (words.Length == 2 && words[0] == "bottles" && int.TryParse(words[1], out n))
            {
                CoinNumControl.GetIns().getMyWaterBottle = n;
            }
            else if (words.Length == 2 && int.TryParse(words[1], out n) && Plot(n) != null)
            {
                Click(words[0], n);
            }
            else
            {
                Console.WriteLine("unknown: " + line);
            }
        }
    }

    /// <summary>
    /// The buttons of plot n, as the scene wires them.
    /// </summary>
    public static void Click(string button, int n)
    {
        LandDataControl land = Plot(n).GetComponent<LandDataControl>();
        Fruit_Time time = Plot(n).GetComponent<Fruit_Time>();
        switch (button)
        {
            case "harvest":
                if (land.setRewardFruitData(n)) land.GetComponentInChildren<FloatGetRewardAnim>(true).gameObject.SetActive(true);
                return;
            case "speed": time.onClickSpeedFruit(); return;
            case "video": time.onVideoBottle(); return;
            case "cloud": time.showCloudSpeedFlyTime(); return;
            case "unlock": land.setLockLandData(n); break;
            case "buy": land.buySeed(n); break;
            case "plant": land.setPlantFruitData(n); break;
            default: Console.WriteLine("unknown: " + button); return;
        }
        land.updateMyLand();
    }

    static void PrintScreen()
    {
        Console.WriteLine("coins " + CoinNumControl.GetIns().getMyCoin + " bottles " + CoinNumControl.GetIns().getMyWaterBottle);
        for (int n = 0; Plot(n) != null; n++)
        {
            Fruit_Time time = Plot(n).GetComponent<Fruit_Time>();
            Console.WriteLine(n + ": " + Plot(n).GetComponent<LandShowControl>().landTv.text + " " + time.fruitTimeTv.text + " " + Math.Round(time.progressBarImg.fillAmount * 100) + "%");
        }
        Text dialogTv = GameObject.Find("dialog").transform.GetComponentInChildren<Text>(true);
        if (dialogTv.gameObject.activeSelf) Console.WriteLine(dialogTv.text);
    }
}
