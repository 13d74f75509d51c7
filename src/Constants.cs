	/*
	 * Central singleton holding game state, score, love meter, spook combo, prefab references and
	 * UI text. The setters for HaremSize, Spooked, PlayerLove and the combo counter grant
	 * threshold achievements and refresh the status text. Instance is assigned in Start, and the
	 * static STATE setter reaches through it. On EndGame, STATE submits the score, shows it in the
	 * game-over text and freezes further score changes. Update drains the love timer and resets
	 * the combo once its timer runs out.
	 */
	using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Analytics;


public class Constants : MonoBehaviour {
	public Achievement Twosome;
	public Achievement Threesome;
	public Achievement Foursome;
	public Achievement Harem;

	int haremSize;

	public int HaremSize {
		get{
			return haremSize;
		}
		set{
			haremSize = value;
			// Only the exact sizes 2, 3 and 4 give their own achievement; any size above 4 gives
			// Harem.
			if (haremSize == 2){
				Twosome.GiveAchievement();
			} else if(haremSize == 3){
				Threesome.GiveAchievement();
			} else if(haremSize == 4){
				Foursome.GiveAchievement();
			} else if(haremSize > 4){
				Harem.GiveAchievement();
			}
		}
	}

	public Text _GUIText;
	public Text _GAMEOVERTEXT;

	/// <summary>
	/// Static, so it keeps the best score across Constants instances for the session.
	/// </summary>
	public static int Highscore;

	int spooked;

	public Achievement spook3;
	public Achievement spook5;
	public Achievement spook7;
	public Achievement spook9;

	public float SpookComboDelay;
	public float spookComboTimer;
	public int spookCombo;

	public HighscoreManager highscoreManager;

	string task = "Be spooky";
	public string Task {
		get{
			return task;
		}
		set{
			task = value;
			setText();
		}
	}

	/// <summary>
	/// One asterisk per love point, e.g. "***" for 3, shown as the multiplier.
	/// </summary>
	string loveString{
		get{
			string s = string.Empty;
			for(int i = 0;i < PlayerLove; i++){
				s += "*";
			}

			return s;
		}
	}

	public int Spooked{
		get{
			return spooked;
		}
		set{
			// After EndGame the score no longer changes; negative values are clamped to 0, and
			// only increases trigger the score animation.
			if (state != GameState.EndGame){
				if (spooked < value){
					GUIAnimator.Instance.Score();
				}
				spooked = Mathf.Max(0,value);
				instance.setText();
			}
		}
	}

	public void KilledBySpook(){
		// Each kill restarts the combo window, and the count resets only when Update lets that
		// timer run out; achievements fire only at exactly 3, 5, 7 and 9.
		spookComboTimer = SpookComboDelay;
		spookCombo++;
		if (spookCombo == 3){
			spook3.GiveAchievement();
		} else if (spookCombo == 5){
			spook5.GiveAchievement();
		} else if (spookCombo == 7){
			spook7.GiveAchievement();
		} else if (spookCombo == 9){
			spook9.GiveAchievement();
		}
	}
	
	public enum GameState {
		SpookingAround, Stalked,InLove,Whiteknights, EndGame
	};

	static GameState state;

	public static GameState STATE{
		get{
			return state;
		}
		set{
			switch(value) {
			case GameState.SpookingAround:
				break;
			case GameState.Stalked:
				break;
			case GameState.InLove:
				break;
			case GameState.Whiteknights:
				break;
			case GameState.EndGame:
				Analytics.CustomEvent("EndGame", new Dictionary<string, object>
	            {
	                { "Score", Constants.Instance.Spooked }
	            });

				Constants.Instance.highscoreManager.SubmitHighscore(Constants.Instance.Spooked,FindObjectOfType<NameGenerator>().currentName);

				Constants.Instance.SetHighscores();

				if (Constants.Instance.Spooked > Highscore){
					Constants.Instance._GAMEOVERTEXT.text = "Game over\n" + FindObjectOfType<NameGenerator>().currentName + " : " + Constants.Instance.Spooked;
					Highscore = Constants.Instance.Spooked;
				} else{
					Constants.Instance._GAMEOVERTEXT.text = "Game over\n" + FindObjectOfType<NameGenerator>().currentName + " : " + Constants.Instance.Spooked;
				}

				break;
			}
			// Needs instance already assigned; setText runs before the new state is stored.
			instance.setText();
			state = value;
		}
	}

	void setText(){
		_GUIText.text = "SPOOK " + spooked + "\nMULT  " + loveString + "\n" + task;
	}

	public Achievement loved;

	public int _MAXLOVE;
	int playerLove;
	public float _LOVEDECLINE;
	float loveDecline;
	public int PlayerLove {
		get{
			return playerLove;
		}
		set{
			// Clamped to the range 0 to _MAXLOVE, and every set, including Update's decrement,
			// restarts the decline timer.
			playerLove = Mathf.Min(Mathf.Max(0,value), _MAXLOVE);
			if (playerLove == _MAXLOVE) {
				loved.GiveAchievement();
			}
			instance.setText();

			loveDecline = _LOVEDECLINE;
		}
	}

	public GameObject Player;

	public static int NONE = 0, SKELETON = 1, HUMAN = 2, KNIGHT = 3;

	public GameObject[] Skins;

	public GameObject _LargeSpook, _SmallSpook, _Heart, _InLove, _Attack, _HolyDamage, _SkinPile, _RandomTree;

	public GameObject _Human,_Knight,_Xtan,_Priest;

	static Constants instance;

	public static Constants Instance {
		get {
			return instance;
		}
	}

	public Text highscores;

	public void SetHighscores(){
		string text = string.Empty;

		foreach(HighscoreManager.Highscore highscore in highscoreManager.localHighscores){
			text += highscore.name + " : " + highscore.score + "\n";
		}

		highscores.text = text;
	}

	// Use this for initialization
	void Start () {
		instance = this;
		// instance must be set first because the STATE setter calls instance.setText.
		STATE = GameState.SpookingAround;

		highscoreManager.GetOnlineScores();
	}
	
	// Update is called once per frame
	void Update () {
		// When the timer is used up, love drops by one and the setter restarts the timer, so love
		// falls one point every _LOVEDECLINE seconds; at 0 it stays 0 but keeps refreshing.
		if (loveDecline <= 0){
			PlayerLove--;
		} else {
			loveDecline -= Time.deltaTime;
		}


		if (spookComboTimer > 0) {
			spookComboTimer -= Time.deltaTime;
			if (spookComboTimer <= 0){
				spookCombo = 0;
			}
		}
	}
}
