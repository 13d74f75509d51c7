/*
 * Records which achievements have been awarded, keyed by name in one dictionary shared by all
 * instances, and grants each at most once until that dictionary is reset. Granting adds the score
 * to the shared spook total, shows the GUI popup and sends an analytics event. When a Game Jolt
 * user is signed in and the ID is nonzero, it also unlocks the matching trophy if that trophy is
 * still locked.
 */
using UnityEngine;
using System.Collections.Generic;
using GameJolt.API;
using UnityEngine.Analytics;
using GameJolt.API.Core;
using GameJolt.API.Objects;

[System.Serializable]
public class Achievement {
	public string name;
	public int score;
	public int gamejoltID;

    /// <summary>
    /// Null until the first Achievement is constructed; Achieved and SetAchieved assume it exists.
    /// </summary>
    static Dictionary<string, bool> achievements = null;

    public Achievement()
    {
        if (achievements == null)
        {
            achievements = new Dictionary<string, bool>();
        }
    }

    /// <summary>
    /// Replaces the shared map, so every achievement can be granted again.
    /// </summary>
    public static void resetAchievements()
    {
        achievements = new Dictionary<string, bool>();
    }

	public bool Achieved(){
        if (achievements.ContainsKey(name))
        {
            return achievements[name];
        }

        return false;
	}

	void SetAchieved(){
        achievements[name] = true;
	}

	public void GiveAchievement(){
		if (!Achieved()){ 
			SetAchieved();
			Constants.Instance.Spooked += score;
			Give(gamejoltID);
			GUIAnimator.Instance.Achivment(name,score);

			Analytics.CustomEvent("Achievement", new Dictionary<string, object> {
                { "Achievement", name }
            });
		}
	}

    bool IsLoggedIn()
    {
        return Manager.Instance.CurrentUser != null;
    }

    void Give(int TrophyID)
    {
        // An ID of 0 means no trophy is linked; the result of the unlock callback is ignored.
        if (!IsLoggedIn() || TrophyID == 0)
            return;

        Trophies.Get(TrophyID, (trophy) =>
        {
            if (!trophy.Unlocked)
            {
                trophy.Unlock((success) =>
                {
                });
            }
        });

		 
    }
}
