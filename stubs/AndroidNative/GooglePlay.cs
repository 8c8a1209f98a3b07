// Stand-in for the Google Play services part of the Android plug-in: a sign-in that answers as
// the host says, and achievements and leaderboards kept in memory for the connected player.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePlayConnectionResult
{
    public int code;
    public bool IsSuccess => code == 0;
}

public class GooglePlayConnection
{
    public static GooglePlayConnection Instance { get; } = new GooglePlayConnection();
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
    public static GPConnectionState State { get; private set; }

    /// <summary>Stand-in setting: 0 answers success, another code refuses with it, null never answers.</summary>
    public static int? Answer = 0;

    public void Connect()
    {
        Debug.Log("GooglePlay: connecting");
        if (Answer == null) { State = GPConnectionState.STATE_CONNECTING; return; }
        State = Answer == 0 ? GPConnectionState.STATE_CONNECTED : GPConnectionState.STATE_DISCONNECTED;
        // The result arrives inside Connect itself, so handlers must already be subscribed; the
        // real plug-in reports it later, once the device answers.
        ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult { code = Answer.Value });
    }

    public void Disconnect()
    {
        Debug.Log("GooglePlay: disconnected");
        State = GPConnectionState.STATE_DISCONNECTED;
    }

    internal static void Reset()
    {
        ActionConnectionResultReceived = null;
        State = GPConnectionState.STATE_UNCONFIGURED;
        Answer = 0;
    }
}

public class GooglePlayManager
{
    public static GooglePlayManager Instance { get; internal set; } = new GooglePlayManager();

    /// <summary>The unlocked achievement ids and each leaderboard's best score.</summary>
    public readonly HashSet<string> Achievements = new HashSet<string>();
    public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

    static bool Connected(string what)
    {
        bool on = GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED;
        if (!on) Debug.Log("GooglePlay: not connected, " + what + " refused");
        return on;
    }

    public void UnlockAchievementById(string achievementId)
    {
        if (Connected("achievement") && Achievements.Add(achievementId)) Debug.Log("GooglePlay: unlocked " + achievementId);
    }

    public void SubmitScoreById(string leaderboardId, long score)
    {
        if (!Connected("score")) return;
        Scores[leaderboardId] = Math.Max(score, Scores.GetValueOrDefault(leaderboardId));
        Debug.Log("GooglePlay: " + leaderboardId + " got " + score);
    }

    public void ShowAchievementsUI()
    {
        if (Connected("achievements UI")) Debug.Log("GooglePlay achievements: " + string.Join(", ", Achievements.OrderBy(a => a)));
    }

    public void ShowLeaderBoardById(string leaderboardId)
    {
        if (Connected("leaderboard UI")) Debug.Log("GooglePlay " + leaderboardId + ": best " + Scores.GetValueOrDefault(leaderboardId));
    }

    public void ResetAllAchievements()
    {
        if (!Connected("reset")) return;
        Achievements.Clear();
        Debug.Log("GooglePlay: achievements reset");
    }
}

public class GooglePlusAPI
{
    public static GooglePlusAPI Instance { get; } = new GooglePlusAPI();

    public void ClearDefaultAccount()
    {
        Debug.Log("GooglePlus: default account cleared");
        GooglePlayConnection.Instance.Disconnect();
    }
}
