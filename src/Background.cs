/*
 * Data asset for one scrolling background: its text, a colour, and sprite layers paired by index
 * with parallax speeds.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Background", menuName = "Background")]
public class Background : ScriptableObject
{
    public string name;

    [TextArea(3, 7)]
    public string description;

    [Space(20)]
    public Color bgColor;

    [Space(20)]
    public List<Sprite> layer = new List<Sprite>();
    public List<float> parallaxSpeed = new List<float>();
}
