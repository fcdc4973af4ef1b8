using UnityEngine;

/// <summary>
/// Each method only logs to the console.
/// </summary>
public class MenuChir : MonoBehaviour
{
	public void StartGameFir()
    {
		print("2222222222222222222");
    }

	public void Devsss()
    {
		print("2222222222222222222");
	}

	public void Sce()
    {
		Devsss();
		print("2222222222222222222");
	}

	public void First()
		{
		print("2222222222222222222");
	}

}
