/*
 * Collects a player's feedback from three input fields, mails it over SMTP, then mails the player
 * a thank-you note. Send_Mail shows "Sending..." and starts the SendMail coroutine, which checks
 * the fields, sends both mails, clears the form and returns to the start screen. setsent later
 * reports success in the same error text. btnBack leaves the panel and clears everything without
 * sending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Net.Mail;
using System.Net;

public class FeedbackScript : MonoBehaviour {

    public InputField youremail, subject, message;
    public GameObject FeedBackPanel, StartScreen;
    public GameObject txtError;
    public string smtpServerName = "smtp.gmail.com";

    void Start () {
        txtError.GetComponent<Text> ().text=string.Empty;
	}
	
	public void btnBack () {

        FeedBackPanel.SetActive(false);
        StartScreen.SetActive(true);
        youremail.text= string.Empty;
        subject.text = string.Empty;
        message.text = string.Empty;
    
       txtError.GetComponent<Text>().text = string.Empty;
	}

    public IEnumerator SendMail()
    {
        // Yields so that "Sending..." can be drawn on a later frame before the blocking Send calls
        // below.
        yield return new  WaitForSeconds(0f);

        // The subject may stay empty; only the message and the player's address are required.
        if(message.text==string.Empty||youremail.text==string.Empty)
        {
            txtError.GetComponent<Text>().text = "* Fil all fields";

        }

       


        else
        {


            using MailMessage mail = new MailMessage();

            // A malformed address makes MailAddress throw here, which ends the coroutine before
            // anything is sent or cleared.
            mail.From = new MailAddress(youremail.text);
            mail.To.Add("feedback@mail.example");

         
                mail.Subject =subject.text;
                mail.Body = "Player Email ID: " + youremail.text +"\n --------------------------- \n \n " + message.text;
            
           
            using SmtpClient smtpServer = new SmtpClient(smtpServerName);
            // Port 587 with EnableSsl set uses STARTTLS on the mail submission port.
            smtpServer.Port = 587;
            smtpServer.Credentials = new NetworkCredential("feedback@mail.example", "<SMTP_PASSWORD>");
 
            smtpServer.EnableSsl = true;


            smtpServer.Send(mail);
            SendToUser();
            // "Sent" follows 3 s after both mails have gone, so a failed send never shows it.
            Invoke("setsent", 3f);
            // The form is cleared only after SendToUser, because that method reads youremail.text
            // as both sender and recipient.
            youremail.text = string.Empty;
            subject.text =string.Empty;
            message.text = string.Empty;
            txtError.GetComponent<Text>().text = string.Empty;

            FeedBackPanel.SetActive(false);
            StartScreen.SetActive(true);

        }
        

    }

        public void Send_Mail(){
            
               txtError.GetComponent<Text>().text = "Sending...";

            StartCoroutine(SendMail());

        }

     void setsent()
    {
        txtError.GetComponent<Text>().text = "Sent";
    }

    /// <summary>
    /// Sends the thank-you note to the address the player typed, through the same server and port.
    /// The send is synchronous, so a failure here throws back into SendMail before the form is
    /// cleared.
    /// </summary>
    void SendToUser()
    {
        using MailMessage mail = new MailMessage();

        mail.From = new MailAddress(youremail.text);
        mail.To.Add(youremail.text);
        mail.Subject = "Brain It Dots";
        mail.Body = " Thankyou so much for your feedback. " + "\n \n " + "Regards, \n Team BrainItDots" ;

        using SmtpClient smtpServer = new SmtpClient(smtpServerName);
        smtpServer.Port = 587;
        smtpServer.Credentials = new NetworkCredential("noreply@mail.example", "<SMTP_PASSWORD>");

        smtpServer.EnableSsl = true;


        smtpServer.Send(mail);




    }
 }
