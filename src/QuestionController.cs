/*
 * Runs the timed multiple-choice quiz that opens when a star is collected. Awake picks a random
 * start index and loads that question's image and answer for the current language. answerSession
 * starts the countdown, a letter button or a timeout sets hasAnswer, and Update then grades the
 * answer once. A correct answer awards points by the chances left; a wrong one uses up a chance
 * and shows a retry or study panel, and a further miss after the chances run out reloads the level
 * and takes back its points. The static members act on the instance that Awake stores in _qc.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QuestionController : MonoBehaviour {

	public Image question;
	public static QuestionController _qc;

	private string answer;
	private string myAnswer;

	[SerializeField] private bool hasAnswer;
	[SerializeField] private double timeToAnswer;

	[SerializeField] private Text timeLimit;

	[SerializeField] private bool session;

	[SerializeField] private GameObject WrongAnswer;
	[SerializeField] private GameObject Excellent;
	[SerializeField] private GameObject FalseThreeTimes;
	[SerializeField] private GameObject materi;

	public List<Question> QuestionIndonesia;
	public List<Question> QuestionEnglish;
	[SerializeField] private int index;
	/// <summary>
	/// The chances set the reward: 10 points at 2, 7 at 1 and 3 at 0. They reset to 2 only after a
	/// correct answer.
	/// </summary>
	private int chanceToAnswer = 2;

	[SerializeField] private bool restart;

	/// <summary>
	/// Points earned in this scene, so that a forced restart can subtract them from the global
	/// total.
	/// </summary>
	[SerializeField] private int poinPerLevel;
	
	[SerializeField] private int level = 1;

	double timeLevel1 = 45;
	double timeLevel2 = 60;
	double timeLevel3 = 75;


	void Awake() {
		poinPerLevel = 0;
		_qc = GetComponent<QuestionController>();
		myAnswer = "default";
		if(level == 1) {
			timeToAnswer = timeLevel1;
		} else if (level == 2) {
			timeToAnswer = timeLevel2;
		} else if(level == 3) {
			timeToAnswer = timeLevel3;
		}
		restart = false;
		// The index is drawn from the English list's count but used for both lists, so the
		// Indonesian list needs at least as many entries.
		index = Random.Range(0, QuestionEnglish.Count);
		
		if(LanguageManager.isIndonesia) {
			question.sprite = QuestionIndonesia[index].imageQuestion;
			answer = QuestionIndonesia[index].answer;
		}else {
			question.sprite = QuestionEnglish[index].imageQuestion;
			answer = QuestionEnglish[index].answer;
		}
	}

	public static void ChangeQuestion(Sprite _question) {
		_qc.question.sprite = _question;
	}

	public void ButtonA() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		myAnswer = "A";
		hasAnswer = true;
	}

	public void ButtonB() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		myAnswer = "B";
		hasAnswer = true;
	}

	public void ButtonC() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		myAnswer = "C";
		hasAnswer = true;
	}

	public void ButtonD() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		myAnswer = "D";
		hasAnswer = true;
	}

	public void ButtonE() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		myAnswer = "E";
		hasAnswer = true;
	}

	public void TryAgain() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		WrongAnswer.SetActive(false);
		session = true;
		if(LanguageManager.isIndonesia) {
			question.sprite = QuestionIndonesia[index].imageQuestion;
			answer = QuestionIndonesia[index].answer;
		}else {
			question.sprite = QuestionEnglish[index].imageQuestion;
			answer = QuestionEnglish[index].answer;
		}
	}
	public void Next() {
		Excellent.SetActive(false);
		session = false;
		GameMaster.Resume();
		AudioManager.instance.PlaySound("ButtonCartoon");

		if(LanguageManager.isIndonesia) {
			question.sprite = QuestionIndonesia[index].imageQuestion;
			answer = QuestionIndonesia[index].answer;
		}else {
			question.sprite = QuestionEnglish[index].imageQuestion;
			answer = QuestionEnglish[index].answer;
		}
	}

	private void Update() {
		
		//countDown
		if(session) {
			Debug.Log("Location (QuestionController.cs) : CountDown");
			// The countdown runs only while session is true; Star starts it, and each graded
			// answer stops it.
			timeToAnswer -= Time.deltaTime;
			if(timeToAnswer >= 10) {
				// The f0 format rounds, so 12.6 seconds shows as "00 : 13".
				timeLimit.text = "00 : "+timeToAnswer.ToString("f0");
			}else if(timeToAnswer <= 9) {
				timeLimit.text = "00 : 0" + timeToAnswer.ToString("f0");
			}

			// A timeout is treated as answering; myAnswer is then "default", so it counts as wrong.
			if(timeToAnswer <= 0) {
				hasAnswer = true;
			}
		}
		
		//Check your Answer
		if(hasAnswer) {
			// The comparison is exact and case-sensitive, so a stored answer must match the letter
			// a button sets, such as "A".
			if(myAnswer == answer) {
				Debug.Log("Location (QuestionController.cs) : Your Answer is True");
				AudioManager.instance.PlaySound("TrueAnswer");

				// The index advances after every answer, right or wrong, and wraps at the end of
				// the Indonesian list, so the next attempt shows a different question.
				if(index < QuestionIndonesia.Count-1) {
					index++;
				}else {
					index = 0;
				}

				if(chanceToAnswer == 2) {
					Player.poin += 10;
					poinPerLevel += 10;
				}else if(chanceToAnswer == 1) {
					Player.poin += 7;
					poinPerLevel += 7;
				}else if(chanceToAnswer == 0) {
					Player.poin += 3;
					poinPerLevel += 3;
				}

				restart = false;

				myAnswer = "default";
				chanceToAnswer = 2;
				session = false;
				// The timer is refilled to the level's limit; a level outside 1 to 3 leaves it as
				// it is.
				if(level == 1) {
					timeToAnswer = timeLevel1;
				} else if (level == 2) {
					timeToAnswer = timeLevel2;
				} else if(level == 3) {
					timeToAnswer = timeLevel3;
				}
				
				Excellent.SetActive(true);
				GameMaster._gm.QuestionPlank.SetActive(false);
			}else {
				AudioManager.instance.PlaySound("FalseAnswer");
				Debug.Log("Location (QuestionController.cs) : Your Answer is False");

				chanceToAnswer--;
				session = false;
				myAnswer = "default";

				if(index < QuestionIndonesia.Count-1) {
					index++;
				}else {
					index = 0;
				}

				// restart is set only once the chances have hit zero. Wrong, wrong opens the study
				// panel; another miss then reloads the level, while a correct answer on that
				// attempt earns 3.
				if(restart == true) {
					if(level == 1) {
						Player.poin -= poinPerLevel;
						SceneManager.LoadScene("Level1");
					} else if (level == 2) {
						Player.poin -= poinPerLevel;
						SceneManager.LoadScene("Level2");
					} else if(level == 3) {
						Player.poin -= poinPerLevel;
						SceneManager.LoadScene("Level3");
					}
				}

				if(level == 1) {
					timeToAnswer = timeLevel1;
				} else if (level == 2) {
					timeToAnswer = timeLevel2;
				} else if(level == 3) {
					timeToAnswer = timeLevel3;
				}

				// At zero chances the panel offers study material through Materi or another
				// attempt through Soal.
				if(chanceToAnswer == 0) {
					Debug.Log("Location (QuestionController.cs) : Help session!!");
					FalseThreeTimes.SetActive(true);
					restart = true;
				}else if(chanceToAnswer > 0) {
					WrongAnswer.SetActive(true);
				}

			}

			// Cleared so that each answer is graded only once.
			hasAnswer = false;
		}
		
	} 

	public static void validate(string _answer) {
		_qc.answer = _answer;
	} 
	public static void answerSession() {
		_qc.session = true;
	}

	/// <summary>
	/// Materi swaps the failure panel for the study material; Soal closes both panels and resumes
	/// the countdown on the current question.
	/// </summary>
	public void Materi() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		FalseThreeTimes.SetActive(false);
		materi.SetActive(true);
	}

	public void Soal() {
		AudioManager.instance.PlaySound("ButtonCartoon");
		FalseThreeTimes.SetActive(false);
		materi.SetActive(false);
		session = true;
		if(LanguageManager.isIndonesia) {
			question.sprite = QuestionIndonesia[index].imageQuestion;
			answer = QuestionIndonesia[index].answer;
		}else {
			question.sprite = QuestionEnglish[index].imageQuestion;
			answer = QuestionEnglish[index].answer;
		}
	}
}
