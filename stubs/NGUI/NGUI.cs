// Stand-in for NGUI: UILabel and UISprite as components, and the tap that delivers OnClick.
using System.Collections;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public int fontSize = 250;
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public static class ui_tap
{
    // A tap reaches an object only through its BoxCollider; OnClick goes to every component of it, and one
    // that returns IEnumerator runs as a coroutine. Gives false when nothing could be tapped.
    public static bool tap(GameObject target)
    {
        if (target == null || target.GetComponent<BoxCollider>() == null) return false;
        foreach (Component c in target.allComponents())
        {
            MonoBehaviour behaviour = c as MonoBehaviour;
            if (behaviour == null) continue;
            IEnumerator routine = engine.send(behaviour, "OnClick") as IEnumerator;
            if (routine != null) behaviour.StartCoroutine(routine);
        }
        return true;
    }
}
