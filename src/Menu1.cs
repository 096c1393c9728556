/*
 * Draws a fixed set of immediate-mode buttons; the promo button invokes a static Java method
 * through the Android bridge, and the store button switches to the "store" scene.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;



public class Menu1: MonoBehaviour{

    public GUIStyle username_style;



    void Start(){
        print ("this");
    }

    void Update(){
    }
    /// <summary>
    /// Unity may call this several times per frame, but GUI.Button returns true only for the event
    /// that completes a click, so each branch runs once per click.
    /// </summary>
    void OnGUI () {
        if(GUI.Button(new Rect(100f,200f,200f,100f),"FB Share")){
        }
        if( GUI.Button(new Rect(100f,200f+270f,200f,100f),"PromoCode")){
            AndroidJavaClass jj = new AndroidJavaClass("com.example.passmsg.MainActivity");
            jj.CallStatic ("showPromoCode","Enter Promo code to Unlock All Levels..","2015");
            UnityEngine.Debug.Log("Kestrel showPromo clicked.");
        }
        if( GUI.Button(new Rect(10f,600f+100f,150f,100f),"FB Messenger")){
        }
        if( GUI.Button(new Rect(10f,600f,150f,100f),"Twitter")){
        }
        if( GUI.Button(new Rect(200f,600f,200f,100f),"Whatsapp")){
        }
        if(GUI.Button(new Rect(400f,470f,200f,100f),"Go Store")) {
            Application.LoadLevel("store");
        }
        
    }
}
