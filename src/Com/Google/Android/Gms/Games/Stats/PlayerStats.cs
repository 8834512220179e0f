using Com.Google.Android.Gms.Common.Api;
namespace Com.Google.Android.Gms.Games.Stats
{

// Occurs in Stats
public interface Stats
{

// OS Return Type: Com.Google.Android.Gms.Common.Api.PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject>
// Java: com.google.android.gms.common.api.PendingResult loadPlayerStats(com.google.android.gms.common.api.GoogleApiClient arg0, boolean arg1);

Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
}

// Occurs in Stats
public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
{

// OS Return Type: PlayerStats
// Java: com.google.android.gms.games.stats.PlayerStats getPlayerStats();

PlayerStats getPlayerStats();
}

// Occurs in PlayerStats
public interface PlayerStats
{

// OS Return Type: float
// Java: float getAverageSessionLength();

float getAverageSessionLength();

// OS Return Type: float
// Java: float getChurnProbability();

float getChurnProbability();

// OS Return Type: int
// Java: int getDaysSinceLastPlayed();

int getDaysSinceLastPlayed();

// OS Return Type: int
// Java: int getNumberOfPurchases();

int getNumberOfPurchases();

// OS Return Type: int
// Java: int getNumberOfSessions();

int getNumberOfSessions();

// OS Return Type: float
// Java: float getSessionPercentile();

float getSessionPercentile();

// OS Return Type: float
// Java: float getSpendPercentile();

float getSpendPercentile();

// OS Return Type: float
// Java: float getSpendProbability();

float getSpendProbability();

// OS Return Type: float
// Java: float getHighSpenderProbability();

float getHighSpenderProbability();

// OS Return Type: float
// Java: float getTotalSpendNext28Days();

float getTotalSpendNext28Days();
}
}

namespace Com.Google.Android.Gms.Common.Api
{

// Occurs in Result
public interface Result
{


// OS Return Type: Status
// Java: com.google.android.gms.common.api.Status getStatus();

Status getStatus();
}

// Occurs in ResultCallback
public interface ResultCallback<R>
    where R : Result
{


// OS Return Type: void
// Java: void onResult(T arg0);

void onResult(R arg_Result_1);
}
}
