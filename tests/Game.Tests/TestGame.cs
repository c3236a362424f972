using System;
using System.Collections.Generic;
using System.Net.Http;
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game as a player starts it: the server stand-in in-process, the host's scenes, frames run
// until a condition holds (a new player signs up when the sign-up popup asks, as in the host).
static class TestGame
{
    static readonly HttpClient http = new HttpClient();

    public static GameServer.Server Server()
    {
        GameServer.Server server = GameServer.Server.Start(0);
        Environment.SetEnvironmentVariable("GAME_SERVER", server.BaseUrl);
        return server;
    }

    // Loads Intro as the given player and runs until the Game scene's GameManager is live.
    public static bool Start(string player)
    {
        Environment.SetEnvironmentVariable("GAME_PLAYER_ID", player);
        Scenes.Register();
        SceneManager.LoadSceneAsync("Intro");
        return RunUntil(() => GameManager.gm != null && SceneManager.GetActiveScene().name == "Game");
    }

    public static bool RunUntil(Func<bool> done, float seconds = 30f, bool signUp = true)
    {
        for (float t = 0f; t < seconds; t += 0.1f)
        {
            EngineLoop.Run(0.1f);
            GameObject signup = GameObject.Find("Button_signup");
            if (signUp && signup != null && signup.activeInHierarchy && signup.GetComponent<BoxCollider>().enabled)
            {
                signup.SendMessage("OnClick", null);
            }
            if (done())
            {
                return true;
            }
        }
        return false;
    }

    // The player taps the button: the active object of that name, or the component's object.
    public static void Tap(string name)
    {
        GameObject.Find(name).SendMessage("OnClick", null);
    }

    public static void Tap(Component button)
    {
        Xunit.Assert.True(button.gameObject.activeInHierarchy);
        button.gameObject.SendMessage("OnClick", null);
    }

    // What the code logs while act runs.
    public static string Log(Action act)
    {
        System.IO.TextWriter old = Console.Out;
        System.IO.StringWriter log = new System.IO.StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(old);
        }
        return log.ToString();
    }

    // One request to the server in the session sid, as the client sends it.
    public static JSONObject Send(GameServer.Server server, string sid, string json)
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, server.BaseUrl + "/protocol.php");
        request.Content = new FormUrlEncodedContent(new Dictionary<string, string> { { "data", json } });
        request.Headers.Add("Cookie", "PHPSESSID=" + sid);
        return JSONObject.Parse(http.Send(request).Content.ReadAsStringAsync().Result);
    }
}
