// Stand-in for 2D Toolkit's tk2dSprite (asset-store plug-in): holds its color.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}
