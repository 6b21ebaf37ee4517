/*
 * Copies the registration form's text fields into public strings and then calls
 * LandingConnection.landingScreen.UserRegistration; the static register field exposes the
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegistrationScript : MonoBehaviour
{

    public Text nameValueRegister;
    public Text emailRegister;
    public Text agent_IdRegister;
    public Text manager_IdRegister;
    public Text tpinRegister;
    public Text dobRegister;
    public Text passwordRegister;
    public Text countryRegister;
    public Text stateRegister;
    public Text cityRegister;
    public Text addressRegister;
    public Text pincodeRegister;
    public Text phoneRegister;

    public string nameValue;
    public string user_IdValue;
    public string emailValue;
    public string agent_IdValue;
    public string manager_IdValue;
    public string tpinValue;
    public string dobValue;
    public string passwordValue;
    public string countryValue;
    public string stateValue;
    public string cityValue;
    public string addressValue;
    public string pincodeValue;
    public string phoneValue;

    public static RegistrationScript register = null;



    // Use this for initialization
    void Start()
    {
        // Set in Start, so register stays null until this object's Start has run.
        register = this;
    }

    public void OnClickRegistration()
    {


        nameValue = nameValueRegister.text;
        user_IdValue = "GW00300001";
        emailValue = emailRegister.text;
        agent_IdValue = agent_IdRegister.text;
        manager_IdValue = manager_IdRegister.text;
        tpinValue = tpinRegister.text;
        dobValue = dobRegister.text;
        passwordValue = passwordRegister.text;
        countryValue = countryRegister.text;
        stateValue = stateRegister.text;
        cityValue = cityRegister.text;
        addressValue = addressRegister.text;
        pincodeValue = pincodeRegister.text;
        phoneValue = phoneRegister.text;

        // Called only after every field above has been copied from the form.
        LandingConnection.landingScreen.UserRegistration(); 
    }

    // Update is called once per frame
    void Update()
    {

    }
}
