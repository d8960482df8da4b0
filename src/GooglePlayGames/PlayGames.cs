/*
 * Declares a delegate taking an id, a double progress and a bool-result callback.
 */
namespace GooglePlayGames
{
    using System;
    using UnityEngine.SocialPlatforms;

   
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

   
}
