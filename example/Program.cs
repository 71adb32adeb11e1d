// The start: does the engine's part for one small scene built in code. A player walks (W held)
// through two notebooks while the countdown runs; each second it prints where the player is and
// what the HUD shows.
using System;
using TMPro;
using UnityEngine;

static class Program
{
    static void Main()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<BoxCollider>();
        player.AddComponent<PlayerScript>();

        var cameraObject = new GameObject("Camera") { tag = "MainCamera" };
        cameraObject.AddComponent<Camera>();
        var follow = cameraObject.AddComponent<CameraScript>();
        follow.player = player;
        follow.offset = new Vector3(0, 1.5f, 0);

        var books = new GameObject("BooksText").AddComponent<TextMeshProUGUI>();
        var timer = new GameObject("TimerText").AddComponent<TextMeshProUGUI>();
        var bsoda = new GameObject("Bsoda");
        bsoda.SetActive(false);
        foreach (float z in new[] { 8f, 20f })
        {
            var notebook = new GameObject("Notebook");
            notebook.transform.position = new Vector3(0, 0, z);
            notebook.AddComponent<BoxCollider>().isTrigger = true;
            var pickup = notebook.AddComponent<HealthIncreaseOnTouch>();
            pickup.touchingObject = player;
            pickup.Bsoda = bsoda;
            pickup.healthText = books;
            pickup.nextSceneName = "YouWon";
        }
        var countdown = new GameObject("Countdown").AddComponent<CountdownTimer>();
        countdown.timerText = timer;
        countdown.nextSceneName = "GameOver";

        Engine.Step();
        Engine.KeyDown(KeyCode.W);
        for (int second = 0; second <= 3; second++)
        {
            if (second > 0) Engine.Run(1f);
            Vector3 p = player.transform.position;
            Console.WriteLine($"t={Time.time:0}s player at {p}  camera at {cameraObject.transform.position}  HUD: \"{books.text}\"  timer: \"{timer.text}\"");
        }
        Engine.KeyUp(KeyCode.W);
    }
}
