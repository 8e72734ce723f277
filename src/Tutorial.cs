/*
 * Shows tutorial pages, each a sprite from tutor with a caption, and the Next and Prev handlers
 * move the shared index i between them. Next past the last page saves the Tutorial preference and
 * loads the first level. Meanwhile Update fades NextB in, crossfades it to PrevB, then fades PrevB
 * out, with iColor as the alpha and colored and stopColor marking the phase.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

	public Image im;//Компонент, на котором изменяется спрайт
	/// <summary>
	/// Pages run 0 to 5; Next sets 6 only to finish.
	/// </summary>
	byte i=0;//порядковый номер спрайта

    float iColor;
    bool colored;
    bool stopColor;
    
    public Text text;

    public Button NextB;
    public Button PrevB;

	/// <summary>
	/// Needs at least six sprites, since pages 0 to 5 index it directly.
	/// </summary>
	public Sprite[] tutor;//Спрайты tutorial

	// Use this for initialization
	void Start () {
		
		im.sprite = tutor [0];//Устанавливаем первый спрайт
        // Caption size follows screen width, for example 32 on a screen 960 pixels wide.
        text.fontSize = Screen.width / 30;
        
	}
	
	// Update is called once per frame
	void Update () {

        if (!stopColor)
        {
            if (!colored)
            {
                // Alpha rises by 2 plus the frame time each frame, so 120 is reached after about
                // 60 frames.
                iColor += 2 + Time.deltaTime;
                NextB.image.color = new Color32(255, 255, 255,  (byte) (iColor));

                if (iColor >= 120)
                {
                    colored = true;
                    iColor = 0;
                }
            }
            else
            {
                iColor += 2 + Time.deltaTime;
                PrevB.image.color = new Color32(255, 255, 255, (byte)(iColor));
                // NextB fades out as PrevB fades in, so their alphas sum to 120.
                NextB.image.color = new Color32(255, 255, 255, (byte)(120 - iColor));
                if (iColor >= 118)
                {
                    // Sets NextB fully clear, since iColor stops anywhere from 118 up.
                    NextB.image.color = new Color32(255, 255, 255, 0);
                    stopColor = true;

                }
            }
        }
        else
        {
            // iColor, left near 118, now counts down to fade PrevB out, and alpha is forced to 0
            // once it drops below 4.
            if(iColor>0)
            {
                iColor -= 2 + Time.deltaTime;
                if (iColor < 4)
                    PrevB.image.color = new Color32(255, 255, 255, 0);
                else
                PrevB.image.color = new Color32(255, 255, 255, (byte)(iColor));
            }
        }

    }

	public void Next()
	{
       i++;
		
		switch(i)
		{
		
		case 1:
			im.sprite=tutor[i];//Выводим новый спрайт
                text.text = "Once the ball is roll up, you need to let go of the screen, screen, or starts to lose momentum.";
                break;

		case 2:
			im.sprite=tutor[i];
                text.text = "Calculates it so that you could collect stars and finish levels in time.";
                break;

		case 3:
			im.sprite=tutor[i];
                text.text = "when you come off the track, or gained the impuls, you can press the \"back\" and it slow you.";
                break;

		case 4:
			im.sprite=tutor[i];
                text.text = "If you missed a star, you can roll back by pressing the button.And this button, you can skip the demonstration of level.";
                break;

		case 5:
			im.sprite=tutor[i];
                text.text = "If the device is connected to the Internet, you will see a button,clicking on which the sphere will move to the star.";
                break;

		case 6:
                // Saved before the scene change so the flag persists.
                PlayerPrefs.SetInt("Tutorial",1);
                PlayerPrefs.Save();
			Application.LoadLevel("1level");
                break;
		}
	}

	public void Prev()
	{
        // The index stops at 0, so Prev on the first page just shows page 0 again.
        if (i != 0)
        {
            i--;
        }

            switch (i)
		{
		case 0:
                im.sprite = tutor[i];
                text.text = "When the ball rolls down, you have to click on the screen, then the ball will get an impuls.";
                break;
                
		case 1:
			im.sprite=tutor[i];
                text.text = "Once the ball is roll up, you need to let go of the screen, screen, or starts to lose momentum.";
                break;
                
		case 2:
			im.sprite=tutor[i];
                text.text = "Calculates it so that you could collect stars and finish levels in time.";
                break;
                
		case 3:
			im.sprite=tutor[i];
                text.text = "when you come off the track, or gained the impuls, you can press the \"back\" and it slow you.";
                break;
                
		case 4:
			im.sprite=tutor[i];
                text.text = "If you missed a star, you can roll back by pressing the button.And this button, you can skip the demonstration of level.";
                break;


		}
	}
}
