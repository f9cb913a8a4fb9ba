/*
 * Keeps one shared store of players and a round count that survives scene loads. The first
 * container to wake becomes the static instance and seeds four placeholder players with ids 1 to 4
 * and five rounds. Later copies destroy themselves. Each player has cash starting at zero and a
 * colour fixed by id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Player
{
    public int id;
    public string name;
    public int currentCash;

    public Player(int id, string name)
    {
        this.id = id;
        this.name = name;
        this.currentCash = 0;
    }

    public Color GetColor()
    {
        // Ids outside 1 to 4 fall back to black.
        switch (id)
        {
            case 1: return playerColorOne;
            case 2: return playerColorTwo;
            case 3: return playerColorThree;
            case 4: return playerColorFour;
            default: return Color.black;
        }
    }

    private static readonly Color playerColorOne = new Color(1f, 0.5f, 0.5f);
    private static readonly Color playerColorTwo = new Color(0.5f, 0.5f, 1f);
    private static readonly Color playerColorThree = new Color(0.5f, 1f, 0.5f);
    private static readonly Color playerColorFour = new Color(1f, 1f, 0.5f);
}

public class GameInfoContainer : MonoBehaviour
{
    public static GameInfoContainer instance = null;

    private int numberOfRounds;
    private List<Player> players = new List<Player>();


    void Awake()
    {
        // A duplicate container, such as one in a reloaded scene, is destroyed at once, so the
        // existing players are kept.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            CreateDummyPlayers();
            SetNumberOfRounds(5);
        }
        else
        {
			DestroyImmediate(this.gameObject);
        }
    }

    private void CreateDummyPlayers()
    {
        // Clearing first makes seeding replace the list rather than append to it.
        ClearPlayers();
        AddPlayer(new Player(1, "Alex"));
        AddPlayer(new Player(2, "Robin"));
        AddPlayer(new Player(3, "Sam"));
        AddPlayer(new Player(4, "Kim"));
    }

    public void SetNumberOfRounds(int number)
    {
        numberOfRounds = number;
    }

    public int GetNumberOfRounds()
    {
        return numberOfRounds;
    }

    public void ClearPlayers()
    {
        players.Clear();
    }

    public void AddPlayer(Player player)
    {
        players.Add(player);
    }

    public int GetNumberOfPlayers()
    {
        return players.Count;
    }

    public Player GetPlayerWithId(int id)
    {
        // Returns the first match, or null when no id matches.
        foreach(Player player in players)
        {
            if(player.id == id)
            {
                return player;
            }
        }
        return null;
    }

    public List<Player> GetSortedPlayers()
    {
        // Builds a new list ordered richest first, and equal cash keeps insertion order. For
        // example, cash 10, 30, 10 gives 30, then the first 10, then the second 10.
        return players.OrderByDescending(p => p.currentCash).ToList();
    }
}
