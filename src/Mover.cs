using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Flies the object along an eased path, optionally turning and rescaling it, then loads
/// targetLevel.
/// </summary>
public class Mover : MonoBehaviour {
    
    public Vector2 startPos;
    public Vector2 endPos;
    public float duration;
    public string targetLevel;
    

    private bool isRunning;
    private float startTime;
    private Vector2 prevPos;
    private float prevAngle;

    public bool startImmediately = true;
    
    public float startXScale = 1f;
    public float targetXScale = 1f;

    public float startYScale = 1f;
    public float targetYScale = 1f;
    
    public bool animateRotation = true;
    
    public bool switchLevelAfterAnimation = true;
    
	// Use this for initialization
	void Start () {
        if (startImmediately) {
            startAnimation();
        }
	}

    public void startAnimation() {
        isRunning = true;
        startTime = Time.fixedTime;
        prevPos = startPos;
        prevAngle = 0f;
    }

	// Update is called once per frame
	void Update () {
        
        if (isRunning) {
            
            float elapsedTime = Time.fixedTime - startTime;
            // Progress is clamped to 1, and duration must be above zero.
            float progress = Mathf.Min(elapsedTime / duration, 1);
            
            /* MOVE the object */
            
            Vector2 path = endPos - startPos;
            Vector2 newPos = new Vector2(startPos.x, startPos.y);
            newPos.x += path.x * progress;
            // Y eases by progress to the fifth power while x stays linear: at progress 0.5, x is
            // halfway but y only 1/32 of the way.
            newPos.y += path.y * progress * progress * progress * progress * progress;
            transform.position = newPos;
            
            /* ROTATE the object */
            
            if (animateRotation) {
                Vector2 d = newPos - prevPos;
                float angle = Mathf.Atan2(d.y,d.x) * Mathf.Rad2Deg; //Find angle in radians then convert to degrees. Atan2 returns in radians
                
                // The tracked angle only ever grows, and the applied rotation is ten times it.
                if (angle > prevAngle) {
                    prevAngle = angle; //We don't want to rotate the object CCW
                }
                prevPos = newPos;
                transform.rotation = Quaternion.AngleAxis(prevAngle*10, Vector3.forward); //We then take the angle and rotate the object around the forward axis
            
            }
            
            /* SCALE the object */
            
            
            float scaleProgress = Mathf.Pow(progress, 6); //Speed up scaling

            Vector3 currentScale = transform.localScale;
            currentScale.x = (1 - scaleProgress)*startXScale + scaleProgress*targetXScale;
            currentScale.y = (1 - scaleProgress)*startYScale + scaleProgress*targetYScale;

            transform.localScale = currentScale;
            
            
            /* CONTINUE TO NEXT LEVEL */
            if (progress >= 1 && switchLevelAfterAnimation) {
                SceneManager.LoadScene(targetLevel);
            }
        }
	}
}
