using UnityEngine;
using UnityEngine.UI;

public class ManualManipulate : MonoBehaviour {

    /// <summary>
    /// Tilt and panning act on this object, while sideways turning and scaling act on this
    /// component's own object.
    /// </summary>
    public GameObject objectToRotate;
    public float minimumScale = 0.6f;
    public float maximumScale = 3.0f;

    // define factor
    public float scaleFactor = 0.001f;
    public float rotateFactor = 0.005f;
    
	// Use this for initialization
	void Start () {
		
	}

    private float f_difX = 0.5f;
    private float f_difY = 0.5f;
    private float f_lastX;
    private float f_lastY;
    private float f_steps;
    private int i_direction = 1;

	// Update is called once per frame
	void Update () {
        // If there is no touch dont change
        if (Input.touchCount == 0)
        {
            // Clearing these when no finger is down keeps a new drag from reusing the previous
            // gesture's values.
            f_difX = 0;
            f_difY = 0;
            f_lastX = 0;
            f_lastY = 0;
        }
        // if there is one touch
        else if (Input.touchCount == 1)
        {

            // If there is no horizontal difference, jsut initialize it 
            if (f_difX == 0) f_difX = -Input.GetTouch(0).deltaPosition.x;

            // Calculate thhe difference
            f_difX = Mathf.Abs(f_lastX - Input.GetTouch(0).deltaPosition.x);

            // Direction Control
            if (f_lastX < Input.GetTouch(0).deltaPosition.x)
            {
                i_direction = -1;
                // The turn direction depends on whether this frame's delta is above or below the
                // stored value. Equal values leave the model unturned.
                transform.Rotate(Vector3.up, -f_difX * rotateFactor);
            }


            // Direction Control
            if (f_lastX > Input.GetTouch(0).deltaPosition.x)
            {
                i_direction = 1;
                transform.Rotate(Vector3.up, +f_difX * rotateFactor);
            }
            
            // Lastly copy the value to the last steps
            f_lastX = -Input.GetTouch(0).deltaPosition.x;


            // If there is no vertical difference, jsut initialize it 
            if (f_difY == 0) f_difY = -Input.GetTouch(0).deltaPosition.y;

            // Calculate thhe difference
            f_difY = Mathf.Abs(f_lastY - Input.GetTouch(0).deltaPosition.y);

            // Direction Control
            if (f_lastY < Input.GetTouch(0).deltaPosition.y)
            {
                i_direction = -1;
                // Tilting runs at a fifth of the turn rate.
                objectToRotate.gameObject.transform.Rotate(Vector3.left, -f_difY * rotateFactor / 5);
            }


            // Direction Control
            if (f_lastY > Input.GetTouch(0).deltaPosition.y)
            {
                i_direction = 1;
                objectToRotate.gameObject.transform.Rotate(Vector3.left, +f_difY * rotateFactor / 5);
            }

            // Lastly copy the value to the last steps
            f_lastY = -Input.GetTouch(0).deltaPosition.y;

            // eulerAngles are in the range 0–360, so tilting just past zero reads as about 359.
            // Anything above 300 counts as too low and snaps to 8. This keeps the tilt within 8–75
            // degrees.
            Vector3 euler = objectToRotate.gameObject.transform.rotation.eulerAngles;
            if (euler.x<8 || euler.x>300)
            {
                objectToRotate.gameObject.transform.rotation = Quaternion.Euler(8, euler.y, euler.z);
            }
            else if (euler.x > 75)
            {
                objectToRotate.gameObject.transform.rotation = Quaternion.Euler(75, euler.y, euler.z);
            }
        } // two touches
        else if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            float deltaMagDiff = prevTouchDeltaMag - touchDeltaMag;

            float changeBuildingSize = deltaMagDiff * scaleFactor;

            // checks whether you zoom or translate your view
            // certain threashold, so that when you translate it does not zoom
            if (Mathf.Abs(deltaMagDiff)>10f)
            {
                gameObject.transform.localScale -= new Vector3(changeBuildingSize, changeBuildingSize, changeBuildingSize);
                if (gameObject.transform.localScale.x < minimumScale)
                {
                    gameObject.transform.localScale = new Vector3(minimumScale, minimumScale, minimumScale);
                }

                if (gameObject.transform.localScale.x > maximumScale)
                {
                    gameObject.transform.localScale = new Vector3(maximumScale, maximumScale, maximumScale);
                }
            }
            else
            {
                objectToRotate.transform.Translate(-Input.GetTouch(0).deltaPosition.x / 50f, 0, 0);
            }
        }

    }

}
