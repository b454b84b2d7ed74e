/*
 * Delegate that takes an id, a progress value and a callback that receives a bool.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {


     delegate void
        ReportProgress (string id, double progress, System.Action<bool> callback);
}
