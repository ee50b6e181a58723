/*
 * ScreenScaler sets this object's x and z scale from the main camera's orthographic size and the
 * screen aspect, with a fixed x of 1.4 in portrait. tex_move clears a material's horizontal
 * texture offset and then scrolls it by a fixed step each frame.
 */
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
        // 5 on 1920x1080 gives depth 1 and width about 1.78.
        float depth = Camera.main.orthographicSize * 0.2f;
        float width = depth / Screen.height * Screen.width;
        transform.localScale = new Vector3(width, 1, depth);
        if (portrait_) {
            Vector3 scale = transform.localScale;
            // In portrait the computed width is replaced with 1.4, while depth stays as computed.
            scale.x = 1.4f;
            transform.localScale = scale;
        }
    }
}
[Serializable]
public class tex_move : MonoBehaviour {
    public Material ScrollMaterial;
    public tex_move() {
    }
    public virtual void Start() {
        Vector2 offset = ScrollMaterial.mainTextureOffset;
        // Only x is reset; the y offset keeps its value.
        offset.x = 0;
        ScrollMaterial.mainTextureOffset = offset;
    }
    public virtual void Update() {
        Vector2 offset = ScrollMaterial.mainTextureOffset;
        // The step is per frame and not scaled by deltaTime, so at 60 frames per second the
        // texture moves 0.06 per second.
        offset.x += 0.001f;
        ScrollMaterial.mainTextureOffset = offset;
    }
}
