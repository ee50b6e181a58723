using System;
using UnityEngine;
[Serializable]
public class ScreenScaler : MonoBehaviour {
    private bool portrait_;
    public ScreenScaler() {
    }
    public virtual void Start() {
        if (Screen.width < Screen.height) portrait_ = true; else portrait_ = false;
        // Depth is a fifth of the orthographic size; width multiplies it by width/height, so size
        // 5 on 1920x1080 gives x 1 and y about 1.78.
        float x = Camera.main.orthographicSize * 0.2f;
        float y =  x/ Screen.height * Screen.width;
        transform.localScale = new Vector3(y, 1, x);
        // In portrait the computed width would be narrower than the depth, so it is replaced by a
        // fixed 1.4.
        if (portrait_) {
            float z = 1.4f;
            Vector3 @as = transform.localScale;
            float bd = @as.x = z;
            Vector3 be = transform.localScale = @as;
        }
    }
}
[Serializable]
public class tex_move : MonoBehaviour {
    public Material ScrollMaterial;
    public tex_move() {
    }
    /// <summary>
    /// Resets the horizontal offset so scrolling always begins from zero.
    /// </summary>
    public virtual void Start() {
        int x = 0;
        Vector2 y = ScrollMaterial.mainTextureOffset;
        float z = y.x = x;
        Vector2 @as = ScrollMaterial.mainTextureOffset = y;
    }
    /// <summary>
    /// Advances the offset 0.001 per frame, so scroll speed depends on frame rate.
    /// </summary>
    public virtual void Update() {
        float x = ScrollMaterial.mainTextureOffset.x + 0.001f;
        Vector2 y = ScrollMaterial.mainTextureOffset;
        float @as = y.x = x;
        Vector2 bd = ScrollMaterial.mainTextureOffset = y;
    }
}
