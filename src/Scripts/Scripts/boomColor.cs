using UnityEngine;

public class boomColor : MonoBehaviour {
	public ParticleSystem t;
	public ParticleSystem t1;
	/// <summary>
	/// Both particle systems get the same start color.
	/// </summary>
	public void setColor(Color32 cor)
	{
		t.startColor = cor;
		t1.startColor = cor;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
