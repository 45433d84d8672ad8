/*
 * Logs damage totals as comma-separated rows. The first row is a header built from weaponName;
 * after that, every five seconds adds one row holding each weapon's and then each gun's
 * totalDamageDealt. After saveFileAt samples it writes all rows to the DamageStats file and stops
 * sampling.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class DamageTracker : MonoBehaviour
{

    public Weapon[] weapons;
    public Gun[] guns;
    int counter;

    public string[] weaponName;
    public string subname = "firstTest";

    List<string> output = new List<string>();
    string fileName = "DamageStats";

    public int saveFileAt = 10;

    // Use this for initialization
    void Start()
    {
        secondInitialSetup();
        //samples every 5 seconds
        Invoke("AddToOutput2", 5f);
    }

    public void secondInitialSetup()
    {
        //adds the guns and weapons to the output as their header
        string initialString = string.Empty;
        // Header columns line up with the data only when weaponName has weapons.Length +
        // guns.Length entries.
        for (int i = 0; i < weaponName.Length; i++)
        {
            initialString += weaponName[i];
            if (i != weaponName.Length - 1)
            {
                initialString += ",";
            }
        }
        output.Add(initialString);
    }

    public void AddToOutput2()
    {

        string weaponsString = string.Empty;

        for (int i = 0; i < weapons.Length; i++)
        {
            // Each weapon value gets a trailing comma so the gun values continue the same row,
            // e.g. 10,4,7 for two weapons and one gun.
            weaponsString += weapons[i].totalDamageDealt + ",";
        }
        for (int i = 0; i < guns.Length; i++)
        {
            weaponsString += guns[i].totalDamageDealt;

            if (i != guns.Length - 1)
            {
                weaponsString += ",";
            }
        }

        output.Add(weaponsString);
        counter++;

        // counter is already 1 after the first sample, so a saveFileAt of zero or less never
        // triggers a write.
        if(counter == saveFileAt)
        {
            WriteToFile();
        } else
        {
            Invoke("AddToOutput2", 5f);
        }
    }

    public void WriteToFile()
    {
        // CreateText overwrites any existing file at this relative path.
        StreamWriter writer = File.CreateText(fileName);

        foreach (string line in output)
        {
            writer.WriteLine(line);
        }

        Debug.Log("file created");

        writer.Close();
    }
}
