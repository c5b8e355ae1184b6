using UnityEngine;

/// <summary>
/// Floating score text: holds full size and opacity for one second, then fades out and shrinks.
/// </summary>
public class PointsText : MonoBehaviour
{

    public int pointsValue;

    public TextMesh pointsFront;

    public TextMesh pointsBack;

    public GameObject pointsTextF;

    public GameObject pointsTextB;

    private Color color1;

    private Color color2;

    private float timer01 = 0;

    void Start()
    {

        // pointsValue is set on the prefab, and a spawner that scores by the multiplier sets it to
        // what it added before this runs.
        pointsFront.text = "+" + pointsValue.ToString();

        pointsBack.text = "+" + pointsValue.ToString();

        color1 = pointsTextF.GetComponent<Renderer>().material.color;

        color1.a = 1f;

        color2 = pointsTextB.GetComponent<Renderer>().material.color;

        color2.a = 1f;

    }

    void Update()
    {

        timer01+= Time.deltaTime;

        // Alpha drops by 1 per second and scale by 0.75 per second, so the text is fully
        // transparent after one more second while the scale is still shrinking.
        if(timer01 >= 1)
        {

            // Once the scale passes zero the fade stops and the object is destroyed.
            if (pointsTextF.transform.localScale.x > 0)
            {

                color1.a = color1.a - (Time.deltaTime);

                color2.a = color2.a - (Time.deltaTime);

                pointsTextF.GetComponent<Renderer>().material.color = color1;

                pointsTextB.GetComponent<Renderer>().material.color = color2;

                pointsTextF.transform.localScale = new Vector3(pointsTextF.transform.localScale.x - Time.deltaTime * 0.75f, pointsTextF.transform.localScale.y - Time.deltaTime * 0.75f, pointsTextF.transform.localScale.z - Time.deltaTime * 0.75f);

            }

            else
            {

                Destroy(gameObject);

            }

        }

    }

}
