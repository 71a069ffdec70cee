/*
 * Fades groups of scene objects toward a dark, a medium and a bright colour taken from the current
 * palette. PrepareForLevel chooses a list of palette numbers and a switch interval, then restarts
 * a coroutine that steps through the list and writes the three target colours. CustomUpdate, which
 * the owner must call each frame, eases every material toward those targets.
 */
using UnityEngine;
using System.Collections;

public class ColorChange : MonoBehaviour {
	public GameObject[] dark;
	public GameObject[] average;
	public GameObject[] bright;
	private int colorChangeSeconds;
	/// <summary>
	/// Palette numbers 0 to 9, used in turn and repeated, and colorsToUseIter counts how many have
	/// been taken.
	/// </summary>
	private int[] colorsToUse;
	private int colorsToUseIter;
	private int currentColor;
	private float rTarget;
	private float gTarget;
	private float bTarget;
	private float rSpeed;
	private float gSpeed;
	private float bSpeed;
	private Color darkColor;
	private Color mediumColor;
	private Color brightColor;

	/// <summary>
	/// These are public so the Inspector can override the defaults, and each palette is a dark,
	/// medium and bright triple.
	/// </summary>
	public Color cyan0 = new Color(0, 0.305f, 0.321f);
	public Color cyan1 = new Color(0, 0.249f, 0.388f);
	public Color cyan2 = new Color(0.063f, 0.839f, 0.972f);

	public Color red0 = new Color(0.321f, 0.043f, 0);
	public Color red1 = new Color(0.388f, 0.067f, 0);
	public Color red2 = new Color(0.972f, 0.274f, 0.063f);

	public Color green0 = new Color(0.321f, 0.043f, 0);
	public Color green1 = new Color(0.388f, 0.067f, 0);
	public Color green2 = new Color(0.972f, 0.274f, 0.063f);

	public Color gray0 = new Color(0f, 0.305f, 0.321f);
	public Color gray1 = new Color(0f, 0.249f, 0.388f);
	public Color gray2 = new Color(0.063f, 0.839f, 0.972f);

	public Color yellow0 = new Color(0f, 0.305f, 0.321f);
	public Color yellow1 = new Color(0f, 0.249f, 0.388f);
	public Color yellow2 = new Color(0.063f, 0.839f, 0.972f);

	public Color purple0 = new Color(0f, 0.305f, 0.321f);
	public Color purple1 = new Color(0f, 0.249f, 0.388f);
	public Color purple2 = new Color(0.063f, 0.839f, 0.972f);

	public Color lightGreen0 = new Color(0f, 0.305f, 0.321f);
	public Color lightGreen1 = new Color(0f, 0.249f, 0.388f);
	public Color lightGreen2 = new Color(0.063f, 0.839f, 0.972f);

	public Color darkRed0 = new Color(0.321f, 0.043f, 0);
	public Color darkRed1 = new Color(0.388f, 0.067f, 0);
	public Color darkRed2 = new Color(0.972f, 0.274f, 0.063f);

	public Color darkBlue0 = new Color(0, 0.043f, 0.321f);
	public Color darkBlue1 = new Color(0, 0.067f, 0.388f);
	public Color darkBlue2 = new Color(0.063f, 0.274f, 0.972f);

	public Color black0 = new Color(0, 0.043f, 0.321f);
	public Color black1 = new Color(0, 0.067f, 0.388f);
	public Color black2 = new Color(0.063f, 0.274f, 0.972f);

	private IEnumerator Change(){
		while(true){
			// The post-increment with modulo cycles the list: for {8, 4} the picks go 8, 4, 8, 4.
			currentColor = colorsToUse[colorsToUseIter++ % colorsToUse.Length];

			// A number outside 0 to 9 leaves the previous three colours in place.
			if(currentColor == 0){
				darkColor = cyan0;
				mediumColor = cyan1;
				brightColor = cyan2;
			}else if(currentColor == 1){
				darkColor = red0;
				mediumColor = red1;
				brightColor = red2;
			}else if(currentColor == 2){
				darkColor = green0;
				mediumColor = green1;
				brightColor = green2;
			}else if(currentColor == 3){
				darkColor = gray0;
				mediumColor = gray1;
				brightColor = gray2;
			}else if(currentColor == 4){
				darkColor = yellow0;
				mediumColor = yellow1;
				brightColor = yellow2;
			}else if(currentColor == 5){
				darkColor = purple0;
				mediumColor = purple1;
				brightColor = purple2;
			}else if(currentColor == 6){
				darkColor = lightGreen0;
				mediumColor = lightGreen1;
				brightColor = lightGreen2;
			}else if(currentColor == 7){
				darkColor = darkRed0;
				mediumColor = darkRed1;
				brightColor = darkRed2;
			}else if(currentColor == 8){
				darkColor = darkBlue0;
				mediumColor = darkBlue1;
				brightColor = darkBlue2;
			}else if(currentColor == 9){
				darkColor = black0;
				mediumColor = black1;
				brightColor = black2;
			}

			yield return new WaitForSeconds(colorChangeSeconds);
		}
	}

	/// <summary>
	/// Each Lerp moves a colour by the fraction smoothDeltaTime of the remaining gap, so the fade
	/// slows near the target: at 0.02, a component 0.5 away moves 0.01 this frame.
	/// </summary>
	public void CustomUpdate() {
		foreach(GameObject d in dark)
			d.renderer.material.color = Color.Lerp(d.renderer.material.color, darkColor, Time.smoothDeltaTime);
		
		foreach(GameObject a in average)
			a.renderer.material.color = Color.Lerp(a.renderer.material.color, mediumColor, Time.smoothDeltaTime);
		
		// Bright objects are coloured at three depths: the object and its children when they have
		// a renderer, and every grandchild, which must have one.
		foreach(GameObject b in bright){
			if(b.renderer != null)
				b.renderer.material.color = Color.Lerp(b.renderer.material.color, brightColor, Time.smoothDeltaTime);
			
			foreach(Transform c in b.transform){
				if(c.gameObject.renderer != null)
					c.gameObject.renderer.material.color = Color.Lerp(c.gameObject.renderer.material.color, brightColor, Time.smoothDeltaTime);

				foreach(Transform d in c.transform)
					d.gameObject.renderer.material.color = Color.Lerp(d.gameObject.renderer.material.color, brightColor, Time.smoothDeltaTime);
			}
		}
	}

	/// <summary>
	/// Stopping the old coroutine first means only one cycle writes the targets.
	/// </summary>
	public void PrepareForLevel(int levelNumber){
		StopAllCoroutines();

		// Levels 1 to 6 switch palettes every 5 seconds, while level 0 and all other numbers use 4
		// seconds, and level 0 keeps a single palette.
		colorChangeSeconds = 5;
		if(levelNumber == 0)
		{
			colorChangeSeconds = 4;
			colorsToUse = new int[]{8};
		}
		else if(levelNumber == 1)
			colorsToUse = new int[]{8, 4};
		else if(levelNumber == 2)
			colorsToUse = new int[]{1, 0};
		else if(levelNumber == 3)
			colorsToUse = new int[]{2, 3};
		else if(levelNumber == 4)
			colorsToUse = new int[]{8, 4};
		else if(levelNumber == 5)
			colorsToUse = new int[]{1, 0};
		else if(levelNumber == 6)
			colorsToUse = new int[]{2, 3};
		else{
			colorChangeSeconds = 4;
			colorsToUse = new int[]{9, 8};
		}
		
		// Resetting the count makes each level begin with its first palette, which the coroutine
		// applies at once before its first wait.
		colorsToUseIter = 0;
		StartCoroutine(Change());
	}
}
