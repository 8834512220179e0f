/*
 * Declares a progress-report callback delegate and an internal interface for platform-specific
 * pieces: a token client, the platform configuration built from client settings, popup gravity on
 * a native API client, and player stats delivered through a status-code callback.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
        Action<bool> callback);

    internal interface IClientImpl
    {
        TokenClient CreateTokenClient(bool reset);
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
        void GetPlayerStats(IntPtr apiClientPtr,
            System.Action<CommonStatusCodes, PlayerStats> callback);
    }
}
