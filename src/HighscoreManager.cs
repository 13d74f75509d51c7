/*
 * Serializable holder for one Game Jolt score table that submits scores and keeps a local copy of
 * the top entries as name and score pairs. Submitting requests a refresh, then adds the score
 * under the signed-in account or, without one, as a guest with the given name. The fetch is
 * asynchronous, so localHighscores keeps its earlier contents until the callback arrives.
 */
using UnityEngine;
using GameJolt.API.Core;
using GameJolt.API;
using GameJolt.UI;

[System.Serializable]
public class HighscoreManager {
	public delegate void highscoresLoaded();

	public Highscore[] localHighscores;

	public Highscore whoBeatYou;
	public Highscore youBeat;

	public int tableID;

    bool IsLoggedIn()
    {
        return GameJolt.API.Manager.Instance.CurrentUser != null;
    }

	public void SubmitHighscore(int score, string name){
		GetOnlineScores();

		// The shown text is the number plus " spooks", e.g. "42 spooks".
		string scoreString = string.Empty + score + " spooks";
		string extraData   = string.Empty;

		if(IsLoggedIn())
		{
			Scores.Add(score, scoreString, tableID, extraData, (success) => 
			{
	            Debug.Log(string.Format("Score Add {0}.", success ? "Successful" : "Failed"));
			});
		}
	    else
		{
			Scores.Add(score, scoreString, name, tableID, extraData, (success) => 
			{
				Debug.Log(string.Format("Score Add {0}.", success ? "Successful" : "Failed"));
			});
		}
	}

	public void UpdateText(){
		for (int i = 0;i < localHighscores.Length;i++){
			Debug.Log(localHighscores[i].name + " " + localHighscores[i].score);
		}
	}


	public void GetOnlineScores(){
		// Requests up to 50 entries; a null result leaves the old array unchanged.
		Scores.Get(((scores) => 
		{
			if (scores != null) 
			{
				localHighscores = new Highscore[scores.Length];
				for (int i = 0;i < scores.Length;i++){
					localHighscores[i] = new Highscore(scores[i].PlayerName,scores[i].Value);
				}
				UpdateText();
			} 
		}), tableID, 50);	
	}

	public class Highscore{
		public string name;
		public int score;
		public Highscore(string name, int score){
			this.name = name;
			this.score = score;
		}
	}
}
