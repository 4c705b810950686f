// The player's scene table: the scene names src loads, each with the builder that makes its objects, as a game
// build's scene files and prefabs would (inspector values and prefab fields included).
using System;
using System.Collections.Generic;

namespace Player
{
    public static partial class Scenes
    {
        // Build order; the index is what OnLevelWasLoaded gets.
        static readonly string[] names =
        {
            "intro", "loader", "loader_hug", "empty", "video", "web",
            "level_1", "level_2", "level_3", "level_4", "level_5", "level_6", "level_7", "level_8", "level_9",
            "level_10", "level_11", "level_12", "level_1_demo", "Tutorial",
            "arena_sp_1_trap", "arena_sp_1_double", "arena_sp_1_double_trap",
            "arena_sp_2_trap", "arena_sp_2_double", "arena_sp_2_double_trap",
            "arena_sp_3_trap", "arena_sp_3_double", "arena_sp_3_double_trap",
            "arena_mp_1", "arena_mp_1_double", "arena_mp_1_double_trap", "arena_mp_1_trap",
            "arena_mp_2", "arena_mp_2_trap", "arena_mp_3", "arena_mp_3_trap",
        };

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
        {
            { "intro", Intro },
            { "loader", Loader },
            { "empty", () => { } },
            { "web", Web },
            { "video", Video },
        };

        public static int Index(string name) { return Array.IndexOf(names, name); }

        public static bool Build(string name)
        {
            Action build;
            if (!builders.TryGetValue(name, out build))
            {
                if (Index(name) < Index("level_1")) return false;
                build = () => Level(name);
            }
            build();
            return true;
        }
    }
}
