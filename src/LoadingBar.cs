/*
 * Awake keeps the latest instance in _inst; LoadScene loads by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingBar : MonoBehaviour
{
	public static LoadingBar _inst;

	void Awake()
	{
		_inst = this;
	}
	public void LoadScene(int sceneBuildIndex)
	{
		SceneManager.LoadScene(sceneBuildIndex);
	}
}
