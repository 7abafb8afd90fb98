using UnityEngine;

//------------------>SCRIPT DE COLISION DE COLMENA - AUDIO+COLISIONES<--------------------

public class ClassColmena : MonoBehaviour
{
	//--------------------------------Variables realativas al AUDIO---------------------------------------
	public GameObject sndColmena;       //   <- variable referente a la columna de audio 
 
    //--------------------------------Variables realativas al CAMBIO DE COLOR---------------------------------------
    public bool updateColor;
    public SpriteRenderer spriteRenderer;
    public float whiteColor;
    Color colorAlarm;
	//--------------------------------------------------------------------------------------------------------------

	
	void Awake ()
	{
		// Overwrites any SpriteRenderer set in the Inspector with the one on this object.
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

    // Use this for initialization
    void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	//---------------------->SCRIPT DE COLISIONES PARA COLMENA.<------------------------
	
	//------------------------------> COLLISIONS <-------------------------------
	void  OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.gameObject.tag == "tagSpider") {
			sndColmena.GetComponent<AudioSource>().Play();
		}
	}


    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "tagSpider")
        {
            scrUpdateColor();
            spriteRenderer.color = colorAlarm;
        }
    }


    void  OnCollisionExit2D (Collision2D collision)
	{
		if (collision.gameObject.tag == "tagSpider") {
			sndColmena.GetComponent<AudioSource>().Stop();
            // Clears the alarm tint when the spider leaves.
            spriteRenderer.color = Color.white;
        }
	}

    //---------------------> SCRIPT DE CAMBIO DE COLOR <------------------------
    private void scrUpdateColor()
    {
        if (updateColor)
        {
            // Steps of 0.01 take about 100 calls to cross from 0 to 1; the flag flips at each end
            // so the colour pulses.
            whiteColor += 0.01f;

            if (whiteColor >= 1)
            {
                updateColor = false;
            }
        }

        else
        {
            whiteColor -= 0.01f;

            if (whiteColor <= 0)
            {
                updateColor = true;
            }
        }
        // Red stays at 1 while green and blue follow whiteColor, so the tint runs from white at 1
        // to pure red at 0.
        colorAlarm = new Color(1, whiteColor, whiteColor);
    }

}
