/*
 * Fades in a background at 0.5 alpha per second and stretches a progress bar to 258 pixels times
 * the stream progress of MuseConfig's next level, so a progress of 0.5 gives 129 pixels.
 */
using UnityEngine;

public class MuseLoadingScreen : MonoBehaviour {
    public GUITexture bar;
    public GUITexture background;

    void Awake()
    {
        if (!bar)
            bar = guiTexture;
    }


    // Update is called once per frame
	void Update () {

        if (background)
            background.color = new Color(background.color.r,
                background.color.g, background.color.b, background.color.a + Time.deltaTime * 0.5f);

        bar.pixelInset = new Rect(bar.pixelInset.x, bar.pixelInset.y, Application.GetStreamProgressForLevel(MuseConfig.Instance.nextLevelName) * 258.0f,
            bar.pixelInset.height);
    }
}
