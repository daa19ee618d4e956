/// <summary>
/// One car's stats; a struct, since CarInfo sets its fields in place.
/// </summary>
[System.Serializable]
public struct CarInformation
{
    public float speed;
    public float power;
    public float handling;
    public bool isBuied;
    public UseCar useCar;
}
