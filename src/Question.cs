/*
 * Stores one quiz item as an asset: the question image and the expected answer string that
 * QuestionController compares with the pressed letter.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Question", menuName = "Item/Question")]
public class Question : ScriptableObject {
	public Sprite imageQuestion;
	public string answer;
}
