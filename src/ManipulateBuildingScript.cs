/*
 * Moves the object it is attached to with joystick axes read from SimpleInput, and resizes it with
 * a two-finger pinch, keeping its scale between minimumScale and maximumScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManipulateBuildingScript : MonoBehaviour {

    public Text textinput;

    // set min and max building size
    public float minimumScale = 0.6f;
    public float maximumScale = 3.0f;

    // define factor
    public float scaleFactor = 0.001f;
    public float rotateFactor = 0.5f;

    // Update is called once per frame
    void Update () {
        // Negative, so each axis is inverted: a full Vertical push of 1 moves the object -0.02
        // along its local z each frame.
        float translationFactor = -0.02f;

        float translationY = SimpleInput.GetAxis("Vertical");
        float translationX = SimpleInput.GetAxis("Horizontal");

        gameObject.transform.Translate(translationX * translationFactor, 0f, translationY * translationFactor);

        if (Input.touchCount == 2) {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Positive when the fingers close in: a gap shrinking from 200 to 150 pixels gives 50,
            // so 0.05 is subtracted from every scale axis.
            float deltaMagDiff = prevTouchDeltaMag - touchDeltaMag;

            float changeBuildingSize = deltaMagDiff * scaleFactor;

            gameObject.transform.localScale -= new Vector3(changeBuildingSize, changeBuildingSize, changeBuildingSize);

            // Only x is tested, but the clamp resets all three axes to the bound.
            if (gameObject.transform.localScale.x < minimumScale) {
                gameObject.transform.localScale = new Vector3(minimumScale, minimumScale, minimumScale);
            }
            
            if (gameObject.transform.localScale.x > maximumScale) {
                gameObject.transform.localScale = new Vector3(maximumScale, maximumScale, maximumScale);
            }
        }
	}
}
