using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Logic;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Keeps the match in progress in a file of the persistent data folder, so it can be resumed.
    /// The whole GameState is written: its flow, piles, hand, score, time, turn and achievement
    /// data.
    /// </summary>
    public static class SaveLoadGame
    {
        private const string SAVE_FILE_NAME = "SavedGame.json";

        private static readonly JsonSerializerOptions m_jsonOptions = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SaveFieldsOfGameTypes } }
        };

        private static string SavePath
        {
            get { return Path.Combine(Application.persistentDataPath, SAVE_FILE_NAME); }
        }

        public static void SaveGame(GameState gameState)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(SavePath, JsonSerializer.Serialize(gameState, m_jsonOptions));
        }

        /// <summary>
        /// The saved match, or null when there is none.
        /// </summary>
        public static GameState LoadGame()
        {
            if (!HasSavedGame())
                return null;

            return JsonSerializer.Deserialize<GameState>(File.ReadAllText(SavePath), m_jsonOptions);
        }

        public static void ClearGame()
        {
            if (HasSavedGame())
            {
                File.Delete(SavePath);
            }
        }

        public static bool HasSavedGame()
        {
            return File.Exists(SavePath);
        }

        /// <summary>
        /// The match id of the saved match, or null when there is none.
        /// </summary>
        public static string CheckSavedGameMatchID()
        {
            return ReadSavedGame(gameState => gameState.MatchID);
        }

        public static bool CheckIfSavedGameWasGlyphs()
        {
            return ReadSavedGame(gameState => gameState.IsGlyphGame);
        }

        public static bool CheckIfSavedGameWasCrossroads()
        {
            return ReadSavedGame(gameState => gameState.IsCrossroadsGame);
        }

        public static bool CheckIfSavedGameWasIntersection()
        {
            return ReadSavedGame(gameState => gameState.IsIntersectionGame);
        }

        public static bool CheckIfSavedGameWasOniverse()
        {
            return ReadSavedGame(gameState => gameState.IsOniverseGame);
        }

        public static bool CheckIfSavedGameWasScoreAttack()
        {
            return ReadSavedGame(gameState => gameState.IsScoreAttack);
        }

        /// <summary>
        /// What read takes from the saved match; null or false when there is none.
        /// </summary>
        private static T ReadSavedGame<T>(Func<GameState, T> read)
        {
            GameState gameState = LoadGame();
            return gameState != null ? read(gameState) : default(T);
        }

        /// <summary>
        /// The game's own objects (GameState, Deck, Hand, Card, CardId...) are written field by
        /// field, private fields included, so a loaded match equals the saved one. A loaded card
        /// is registered so the cards created afterwards are numbered after it.
        /// </summary>
        private static void SaveFieldsOfGameTypes(JsonTypeInfo typeInfo)
        {
            if (typeInfo.Kind != JsonTypeInfoKind.Object || typeInfo.Type.Assembly != typeof(GameState).Assembly)
                return;

            typeInfo.Properties.Clear();
            foreach (FieldInfo field in typeInfo.Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                JsonPropertyInfo property = typeInfo.CreateJsonPropertyInfo(field.FieldType, field.Name);
                property.Get = field.GetValue;
                property.Set = field.SetValue;
                typeInfo.Properties.Add(property);
            }
            Type type = typeInfo.Type;
            typeInfo.CreateObject = () => Activator.CreateInstance(type, true);

            if (type == typeof(Card))
            {
                typeInfo.OnDeserialized = card => Card.RegisterId(((Card)card).ID);
            }
        }
    }
}
