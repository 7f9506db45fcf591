using System;
using UnityEngine;
using WelbeVel;
using WelbeVel.AI;
using WelbeVel.Garage;

/// <summary>
/// The start: does the engine's part, the scene, the frames and a player's taps, and no more.
/// </summary>
public class Program
{
    public static void Main()
    {
        // what the game's scene holds: the garage shop and its tanks
        GameObject shopObject = new GameObject();
        shopObject.name = "Shop";
        GarageMenu shop = shopObject.AddComponent<GarageMenu>();
        foreach (string shipID in new string[] { "T90", "M1_Abram", "Leopard" })
        {
            GameObject tank = new GameObject();
            tank.name = shipID;
            CharacterShip ship = tank.AddComponent<CharacterShip>();
            ship.ShipID = shipID;
            shop.Items.Add(ship);
        }

        Adunion4Unity.Instance.showFreeTankIcon();
        for (int i = 0; i < 3; i++)
        {
            Engine.Frame(1);
            Engine.Touch(100, 150);// on the free-tank icon
            Engine.Frame(0.1f);
            Engine.Frame(0.1f);// the video's answer
        }

        Adunion4Unity.Instance.Pay(1, "AdsFree");
        AdPayCallback.Instance.SetCallback(payStr => Console.WriteLine("Bought: " + payStr));
        Engine.Frame(0.1f);

        Console.WriteLine("Money: " + Account.Instance.SoftCurrency + ", Gold: " + Account.Instance.HardCurrency);
        foreach (CharacterShip ship in shop.Items)
        {
            Console.WriteLine(ship.ShipID + (ship.Stats.Unlocked ? ": unlocked" : ": locked"));
        }
    }
}
