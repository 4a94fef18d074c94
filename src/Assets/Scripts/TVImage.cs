/*
 * Swaps the mesh's main texture to the next entry of myImages every speed seconds, wrapping back
 * to the first. It also slides the texture offset back and forth horizontally between -slideMax
 * and slideMax at slideSpeed per second.
 */
using UnityEngine;

public class TVImage : MonoBehaviour {

    public Texture2D[] myImages;
    int atNo;
    public float speed;
    float clock;

    MeshRenderer myMesh;
    public float slideSpeed;
    public float slideMax;
    float slided;
    bool goingLeft;
    void Start()
    {
        myMesh = GetComponent<MeshRenderer>();
        // myImages must not be empty, since index 0 is read here.
        myMesh.material.mainTexture = myImages[atNo];
    }
    void Update()
    {
        clock += Time.deltaTime;
        if(clock >= speed)
        {
            atNo++;
            if(atNo >= myImages.Length)
            {
                atNo = 0;
            }
            clock = 0;
            myMesh.material.mainTexture = myImages[atNo];
        }
        if (!goingLeft)
        {
            // Direction flips only after a bound is crossed, so slided can overshoot it by one
            // frame's step.
            slided += slideSpeed * Time.deltaTime;
            if(slided >= slideMax)
            {
                goingLeft = true;
            }
        }
        else
        {
            slided -= slideSpeed * Time.deltaTime;
            if (slided <= -slideMax)
            {
                goingLeft = false;
            }
        }
        myMesh.material.mainTextureOffset = new Vector2(slided, 0);
    }
}
