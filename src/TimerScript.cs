/*
 * Counts a level timer down while GameManager is InGame, shows it as MM:SS in countDownText, and
 * fails the level when the display reads 00:01.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
    public Text countDownText;
    public float countDownSeconds;

    void Awake()
    {
	
    }
    
    void FixedUpdate() {
        if (gameObject.GetComponent<GameManager>().gameState == GameManager.GameState.InGame) {
            countDownSeconds -= Time.deltaTime;

            // RoundToInt returns an int, so dividing by 60 is integer division. 125.4 seconds
            // rounds to 125, which gives minutes 2 and seconds 5, shown as 02:05.
            float minutes = Mathf.Floor(Mathf.RoundToInt(countDownSeconds)/60);
            float seconds = Mathf.RoundToInt(countDownSeconds)%60;

            string minutesText = string.Empty;
            string secondsText = string.Empty;
			if (minutes < 10)
			{
				minutesText = "0" + minutes.ToString();
			}
			else
			{
				minutesText = minutes.ToString();
			}
            
			if (seconds < 10)
			{
				secondsText = "0" + Mathf.RoundToInt(seconds).ToString();
			}
			else
			{
				secondsText = seconds.ToString();
			}
            



            countDownText.text = minutesText+":"+secondsText;

            // Failure fires when the display reads 00:01, that is when the rounded remaining time
            // is 1, not at zero.
            if (minutesText == "00" && secondsText == "01") {
                print("LEVEL FAILED");
                GetComponent<GameManager>().gameoverTextGM = "Time Over";
                GetComponent<GameManager>().LevelFailed();
			
            }
        }

    }
}
