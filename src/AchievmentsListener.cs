/*
 * Contract with two parameterless calls, for opening achievements and for opening highscores.
 */
using UnityEngine;

public interface AchievmentsListener {

	void OpenAchievments();
	void OpenHighscores();
}
