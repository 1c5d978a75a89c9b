/*
 * Steps through groups of scene objects with the arrow keys, showing one group at a time and
 * writing its name into a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Example
{
	public GameObject[] objects;
	public string name;
}

public class U10PS_ExampleReview : MonoBehaviour
{
	/// <summary>
	/// -1 means no group is shown yet; the Next call in Start moves it to 0.
	/// </summary>
	int currentIndex = -1;
	public Text exampleName;
	public Example[] examples;

	private void Start ()
	{
		Next ();
	}

	public void Update ()
	{
		if (Input.GetKeyDown (KeyCode.LeftArrow))
		{
			Previous ();
		}

		if (Input.GetKeyDown (KeyCode.RightArrow))
		{
			Next ();
		}
	}

	public void Next ()
	{
		// Stops at the last group instead of wrapping; with an empty examples array nothing is
		// ever shown.
		if (currentIndex + 1 >= examples.Length)
		{
			return;
		}

		if (currentIndex != -1)
		{
			for (int i = 0; i < examples [currentIndex].objects.Length; i++)
			{
				examples [currentIndex].objects [i].gameObject.SetActive (false);
			}
		}

		currentIndex++;

		for (int i = 0; i < examples [currentIndex].objects.Length; i++)
		{
			examples [currentIndex].objects [i].gameObject.SetActive (true);
		}

		exampleName.text = examples [currentIndex].name;
	}

	public void Previous ()
	{
		// Stops at index 0, so Previous never returns to the -1 state.
		if (currentIndex - 1 < 0)
		{
			return;
		}

		for (int i = 0; i < examples [currentIndex].objects.Length; i++)
		{
			examples [currentIndex].objects [i].gameObject.SetActive (false);
		}

		currentIndex--;

		for (int i = 0; i < examples [currentIndex].objects.Length; i++)
		{
			examples [currentIndex].objects [i].gameObject.SetActive (true);
		}

		exampleName.text = examples [currentIndex].name;
	}
}
