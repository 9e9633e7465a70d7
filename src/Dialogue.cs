/*
 * Data asset for one speaker's dialogue: a name, an icon, and sentences whose typing can be
 * skipped by index.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Dialogue", menuName = "Dialogue")]
public class Dialogue : ScriptableObject
{
    public new string name;
    public Sprite icon;
    [TextArea(3, 8)] public List<string> sentences = new List<string>();
    public List<bool> skipTyping = new List<bool>();
}
