/*
 * Holds the text and textures for one move. The constructor loads icon and splash from Resources
 * by path; the as cast leaves either one null if the asset isn't a Texture2D. displayStats and
 * displayStory are not set here.
 */
using UnityEngine;

public class DraftMove{

    public string displayName;
    public string displayString;
    public string techName;
    public Texture2D icon;
    public Texture2D splash;
    public string displayStats;
    public string displayStory;

    public DraftMove(string name, string displayName, string description, string icon, string art)
    {
        this.displayName = displayName;
        displayString = description;
        techName = name;
        this.icon = Resources.Load(icon) as Texture2D;
        splash = Resources.Load(art) as Texture2D;
    }
}
