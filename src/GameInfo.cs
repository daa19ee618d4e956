/*
 * Player settings kept in the save, with defaults: first-start flag, language, sound, music, and
 * selected car.
 */
using UnityEngine;

[SerializeField]
public class GameInfo {
    public bool isNotFirstStartGame = false;

    public CountryLanguage _language = CountryLanguage.English;
    public bool _isSoundOpen = true;
    public bool _isMusicOpen = true;
	public UseCar useCar = UseCar.SUV;
}
