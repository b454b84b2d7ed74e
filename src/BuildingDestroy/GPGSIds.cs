/*
 * Collects the achievement and leaderboard identifier strings as compile-time constants, so
 * callers share one name per entry. C# inlines const values into the code that uses them, so
 * changing a value means recompiling every assembly that reads it.
 */
using UnityEngine;

namespace BuildingDestroy {
    public static class GPGSIds {
        public const string achievement_highest_score = "ACHIEVEMENT_HIGHEST_SCORE_ID";
        public const string achievement_bounce_the_ball = "ACHIEVEMENT_BOUNCE_THE_BALL_ID";
        public const string achievement_bounce_1000 = "ACHIEVEMENT_BOUNCE_1000_ID";
        public const string achievement_sniper = "ACHIEVEMENT_SNIPER_ID";
        public const string achievement_one_shot_one_kill = "ACHIEVEMENT_ONE_SHOT_ONE_KILL_ID";
        public const string achievement_finished_the_game = "ACHIEVEMENT_FINISHED_THE_GAME_ID";
        public const string leaderboard_top_scores = "LEADERBOARD_TOP_SCORES_ID";
        public const string achievement_reached_maximum_score = "ACHIEVEMENT_REACHED_MAXIMUM_SCORE_ID";
    }
}
