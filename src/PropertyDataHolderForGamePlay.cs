/*
 * Holds, in inspector-set public fields, one property's name, price, colour, house and hotel
 * costs, and rent for each building level.
 */
using UnityEngine;

public class PropertyDataHolderForGamePlay : MonoBehaviour
{

    public string propertyName;
    public int propertyPrice;
    public int emptyLandRent;
    public int rentWithOneHouse;
    public int rentWithTwoHouses;
    public int rentWithThreeHouses;
    public int rentWithFourHouses;
    public int rentWithHotel;
    public int housePrice;
    public int hotelPrice;
    public int propertyColor;
}
