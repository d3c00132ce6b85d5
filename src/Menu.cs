using UnityEngine;

[System.Serializable]
public class menu : MonoBehaviour
	{
	/// <summary>
	/// GUI layout is authored for 1280x800; OnGUI scales every rect from this size, so a 1920x1200
	/// screen gives a factor of 1.5 on both axes.
	/// </summary>
	float native_width = 1280; 
	float native_height = 800; 
	private AsyncOperation async;
	private float progress=0;
	public Texture progressBar;
	public Texture empty_progressBar;
 
	public Texture load_text;
	
	private bool loading; 
	private bool isplay;
	private bool isquit;
	private bool ishelp;

	//Логотип игры
	public Texture title;
	//Окно при выходе
	public Texture quit_bg;
	
	//Окно с помощью
	public Texture help_bg;
 
	//Кнопки главного меню
	public GUIStyle play_btn;
	public GUIStyle help_btn;
	public GUIStyle music_off;
	public GUIStyle music_on;
	public GUIStyle sound_on;
	public GUIStyle sound_off;
	//Кнопки окна выхода
	public GUIStyle yes;
	public GUIStyle no;
	//КНопка закрытия окна с помощью
	public GUIStyle ls;
	//Звуки музыки и кнопки
	public AudioClip bg_music;
	public AudioClip click_sound;
	
	public void Start()
	{
	// Resets time scale in case a previous scene left it at zero, which would otherwise stop
	// anything driven by scaled time.
	Time.timeScale=1;
	
	//Запускаем музыку, если она не была отключена
	if(PlayerPrefs.GetInt("music")==0)
	{
		audio.loop=true;
		audio.clip=bg_music;
		audio.Play();
	}
	
	//Главное меню отображается первым при запуске игры.
	isplay=true;
	}
	
	/// <summary>
	/// Esc on the main menu opens the quit window; on help or quit it returns to the main menu.
	/// Exactly one of the three flags stays true.
	/// </summary>
	public void Update()
	{
	//Обрабатывает нажатие на кнопку Esc
	if(Input.GetKeyUp(KeyCode.Escape))
		{
			//Издает звук при нажатии на кнопку, если звук не отключен
			if(PlayerPrefs.GetInt("sound")==0)
			audio.PlayOneShot(click_sound);
		//Возврат в главное меню при нажатии Esc
			if(isplay) //Если отображается главное меню, то отображается окно выхода
				{
				isquit=true;
				ishelp=false;
				isplay=false;
				}
			else
				if(ishelp) //Если отображается окно с помощью, то отображается главное меню
					{
					isquit=false;
					ishelp=false;
					isplay=true;
					}
				else
					if(isquit) //Если отображается окно выхода, то отображается главное меню
						{
						isquit=false;
						ishelp=false;
						isplay=true;
						}
		}
	} 
	
	public void OnGUI()
    {	
		// Ratios are computed every frame so a window resize is picked up without restarting.
		float ratioX = Screen.width / native_width;
		float ratioY = Screen.height / native_height; 
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratioX, ratioY, 1));
		
		
		if(isplay) //Если отображается главное меню - отображаем кнопки главного меню
			{
			GUI.DrawTexture(new Rect(40, 60, title.width/1.5f, title.height/1.5f), title); //Отображаем логотип игры
		
			if(GUI.Button(new Rect(270, 450, 200, 200), "", play_btn)) //Кнопка начать игру: если нажать - загрузка игры
						{
						//Издает звук при нажатии на кнопку, если звук не отключен
						if(PlayerPrefs.GetInt("sound")==0)
						audio.PlayOneShot(click_sound);
						// Clearing isplay hides every menu button, so the level load cannot be
						// started twice.
						async = Application.LoadLevelAsync("RingRunway");
						isplay=false;
						loading=true;
						}
			
			// The drawn button shows the current state and a click flips the stored flag, so the
			// next frame draws the opposite style.
			if(PlayerPrefs.GetInt("music")==0) //Кнопка включить/отключить музыку: если нажать музыка отключается или включается
				{
				if(GUI.Button(new Rect(1170, 400, 95, 85), "", music_on))
					{
					//Издает звук при нажатии на кнопку, если звук не отключен
					if(PlayerPrefs.GetInt("sound")==0)
					audio.PlayOneShot(click_sound);
					PlayerPrefs.SetInt("music",1);
					audio.Stop();
					}
				}
			else
			if(GUI.Button(new Rect(1170, 400, 95, 85), "", music_off)) // Запускаем музыку
				{
				//Издает звук при нажатии на кнопку, если звук не отключен
				if(PlayerPrefs.GetInt("sound")==0)
				audio.PlayOneShot(click_sound);
				PlayerPrefs.SetInt("music",0);
				audio.loop=true;
				audio.clip=bg_music;
				audio.Play();
				}
				
				
			// Neither toggle plays a click: turning sound off skips it, and turning it on checks
			// the flag while it is still 1.
			if(PlayerPrefs.GetInt("sound")==0) //Кнопка включить/отключить звуковой эффект: если нажать звук отключается или включается
				{
				if(GUI.Button(new Rect(1170, 500, 95, 85), "", sound_on))
					PlayerPrefs.SetInt("sound",1);
				}
			else
				if(GUI.Button(new Rect(1170, 500, 95, 85), "", sound_off))
					{
					//Издает звук при нажатии на кнопку, если звук не отключен
					if(PlayerPrefs.GetInt("sound")==0)
					audio.PlayOneShot(click_sound);
					PlayerPrefs.SetInt("sound",0);
					}
				
			if(GUI.Button(new Rect(1170, 600, 95, 85), "", help_btn)) //Кнопка помощь: если нажать - вывод помощи
				{
				//Издает звук при нажатии на кнопку, если звук не отключен
				if(PlayerPrefs.GetInt("sound")==0)
				audio.PlayOneShot(click_sound);
				ishelp=true;
				isplay=false;
				isquit=false;
				} 
			}
		else
			if(ishelp) //Если отображается помощь - отображаем страницу с помощью
			{
			GUI.DrawTexture(new Rect(0,0, native_width,native_height), help_bg); //Отображаем окно с помощью
			
			if(GUI.Button(new Rect(0, 0, native_width, native_height), "", ls)) //Кнопка OK: если нажать - выводим главное меню
						{
						isquit=false;
						ishelp=false;
						isplay=true;
						}
			}
			else
				if(isquit) //Если отображается окно выхода - выводим окно с да/нет кнопками
					{
					// Centres the window on the 1280x800 layout, for example a 400x300 texture
					// lands at 440,250.
					GUI.DrawTexture(new Rect(640-quit_bg.width/2, 400-quit_bg.height/2, quit_bg.width, quit_bg.height), quit_bg); //Отображаем окно выхода
					
					// Quit plays no click, since the application closes at once.
					if(GUI.Button(new Rect(400, 420, 164, 84), "", yes)) //Кнопка Да: если нажать - выходим
						Application.Quit();
					
					if(GUI.Button(new Rect(800, 420, 119, 84), "", no)) //Кнопка Нет: если нажать - возвращаемся в главное меню
						{
						//Издает звук при нажатии на кнопку, если звук не отключен
						if(PlayerPrefs.GetInt("sound")==0)
						audio.PlayOneShot(click_sound);
						isquit=false;
						ishelp=false;
						isplay=true;
						} 
					} 
		
		//Отображаем процесс загрузки
		if(async!=null && loading==true)
		GUI.DrawTexture(new Rect(native_width-load_text.width, native_height-load_text.height, load_text.width, load_text.height), load_text);
		
    }
}
