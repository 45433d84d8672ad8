using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

// The scripts keep state in statics and in PlayerPrefs: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts MainScene as the example does, from empty PlayerPrefs, drives it with the example's frames,
/// taps and buttons, and reads what it prints.
/// </summary>
public abstract class GameTest
{
    private readonly StringWriter screen = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Score.score = 0;
        Time.timeScale = 1;
        SocialFeatures.loggedIn = false;
        SocialFeatures.unlockedAchievements.Clear();
        Engine.Out = screen;
        MainScene.Register();
    }

    protected string Screen => screen.ToString();

    protected static void Start(bool tutorialShown = true)
    {
        if (tutorialShown)
            ShowTutorialScreen.SetTutorialShown();
        Application.LoadLevel(GameConstants.mainSceneName);
        Engine.Frame();
    }

    /// <summary>Starts and kills the intro alien, which starts the waves.</summary>
    protected static void StartAfterIntro()
    {
        Start();
        Tap(4, -2);
        Wait(1);
    }

    protected static void Tap(float x, float y)
    {
        Engine.Tap(x, y);
        Engine.Frame();
    }

    protected static void Wait(float seconds) => Program.Wait(seconds);

    protected static GameObject Find(string name) => Program.Find(name);

    protected static T On<T>() => Camera.main.GetComponent<T>();

    protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    /// <summary>An alien from the spawner's prefab, standing still at a point.</summary>
    protected static Alien AlienAt(float x, float y) =>
        UnityEngine.Object.Instantiate(On<AlienSpawner>().alien, new Vector3(x, y, 0), Quaternion.identity).GetComponent<Alien>();

    protected static AudioSource[] Playing() =>
        ((AudioSource[])UnityEngine.Object.FindObjectsOfType(typeof(AudioSource))).Where(s => s.isPlaying).ToArray();

    /// <summary>Signs in to a platform that records what is reported to it.</summary>
    protected static Recorder Record()
    {
        Recorder recorder = new Recorder();
        Social.Active = recorder;
        Settings.platform = SocialFeatures.Platform.ANDROID;
        SocialFeatures.loggedIn = true;
        return recorder;
    }

    protected class Recorder : ISocialPlatform, ILocalUser
    {
        public readonly List<string> reports = new List<string>();

        public ILocalUser localUser => this;
        public void Authenticate(Action<bool> callback) => callback(true);
        public void LoadAchievements(Action<IAchievement[]> callback) => callback(new IAchievement[0]);

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            reports.Add(board + " " + score);
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            reports.Add(achievementID);
            callback(true);
        }
    }
}
