using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;
using Newtonsoft.Json;

namespace LotteryBox.Agents.CloudKit
{
    /// <summary>
    /// What the app knows of a game's draws on CloudKit: the latest draw date fetched, and the draws of that fetch
    /// </summary>
    public class CloudKitState
    {
        public DateTime? LatestDrawDate { get; set; }

        /// <summary>
        /// Left out of the file, so after a restart it is null until the next save.
        /// </summary>
        [JsonIgnore]
        public object[] KnownResults { get; set; }
    }

    /// <summary>
    /// Keeps each game's CloudKit state in a file of the data folder; the draws themselves stay for the current run
    /// </summary>
    public static class CloudKitStateManager
    {
        /// <summary>
        /// Serialises the read-modify-write of the file, so two games saving at once cannot drop
        /// each other's entry.
        /// </summary>
        static readonly object gate = new object();
        /// <summary>
        /// Holds each game's KnownResults for this run only, keyed by file path plus game type.
        /// </summary>
        static readonly Dictionary<string, object[]> known = new Dictionary<string, object[]>();

        static string FilePath => Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "CloudKitState.json");

        /// <summary>
        /// Reads the whole file on every call; with no file yet, the map is empty.
        /// </summary>
        static Dictionary<GameType, CloudKitState> Load() => File.Exists(FilePath)
            ? JsonConvert.DeserializeObject<Dictionary<GameType, CloudKitState>>(File.ReadAllText(FilePath))
            : new Dictionary<GameType, CloudKitState>();

        public static CloudKitState GetState(GameType gameType)
        {
            lock (gate)
            {
                // A game never saved gives null rather than an empty state.
                if (!Load().TryGetValue(gameType, out var state))
                    return null;
                known.TryGetValue(FilePath + gameType, out var results);
                state.KnownResults = results;
                return state;
            }
        }

        public static Task SaveState(GameType gameType, CloudKitState state)
        {
            lock (gate)
            {
                var states = Load();
                states[gameType] = state;
                known[FilePath + gameType] = state.KnownResults;
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(states));
            }
            return Task.CompletedTask;
        }
    }
}
