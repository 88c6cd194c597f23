using UnityEngine;
 
/*******************
 * This script is used for scaling game screen to fit any resolution 
 * *****************/
public class ResizeSpriteToScreen : MonoBehaviour {
    
    private SpriteRenderer sr;
    
    private float width;
    private float height;
 
    private float worldScreenHeight;
    private float worldScreenWidth;

    void Start(){
        ResizeSprite();
    }
    
    /// <summary>
    /// Scales the sprite so it fills the orthographic camera view exactly, stretching it if the
    /// aspect ratios differ.
    /// </summary>
    private void ResizeSprite(){
        sr = GetComponent<SpriteRenderer>();
        
        if ( sr == null ) return; //no spriterenderer attached? get out of here
        
        // Sprite bounds are read at scale one, so an earlier scale would not skew the ratio.
        transform.localScale = new Vector3( 1.0f,1.0f,1.0f); //reset scale so we can get proper size values
        width = sr.sprite.bounds.size.x;
        height = sr.sprite.bounds.size.y;

        worldScreenHeight = Camera.main.orthographicSize * 2.0f;
        // Example: orthographic size 5 on a 1920x1080 portrait screen gives height 10 and width 10
        // / 1920 * 1080 = 5.625.
        worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
        
        transform.localScale = new Vector3(worldScreenWidth / width, worldScreenHeight / height, 1.0f); //change scale to fit screen
    }
}
