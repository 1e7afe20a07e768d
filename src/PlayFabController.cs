/*
 * Keeps one persistent controller that logs into PlayFab with the device ID, loads the "moedas"
 * statistic and uploads changes to it. Start sets up the singleton and logs in only when
 * PlayerPrefs holds no email. A successful login calls GetStats, whose result sets
 * liberadoGanharMoedas, and Update then adds 100 coins once and calls SetStats. Account linking,
 * and registration on success, store the email and a salted PBKDF2 digest of the password in
 * PlayerPrefs.
 */
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using System.Security.Cryptography;



public class PlayFabController : MonoBehaviour
{
    /// <summary>
    /// Static handle to the kept instance, assigned in Start.
    /// </summary>
    public static PlayFabController PFC;

    //Login - Register
    public string userEmail;
    public string userPassword;
    public string userName;
    public TextMeshProUGUI TextMoedas;
    public TextMeshProUGUI TextUserName;
    /// <summary>
    /// Set by OnGetStats and consumed by Update: one frame adds 100 coins, uploads them and clears
    /// the flag.
    /// </summary>
    public bool liberadoGanharMoedas;


    public int moedas;
    public void OnEnable()
    {
    }
    public void Update()
    {
        // Clearing PlayerPrefs removes the stored EMAIL too, so the next Start performs the device
        // login again.
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
            print("apagou todos PlayerPrefs");
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            moedas++;
            SetStats();
            print("tentou inserir valor de statiticas");
        }

        // The flag is cleared in the same block, so each successful stats fetch grants exactly 100
        // coins.
        if (liberadoGanharMoedas==true)
        {
            print("liberadoGanharMoedas");
            moedas += 100;
            SetStats();
            liberadoGanharMoedas = false;
        }


    }
    public void Start()
    {
        // The first instance to run Start becomes PFC, and any later instance destroys its own
        // GameObject.
        if (PFC == null)
        {
            PFC = this;
        }
        else if (PFC != this)
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);

        if (string.IsNullOrEmpty(PlayFabSettings.TitleId))
        {
            PlayFabSettings.TitleId = "YOUR_TITLE_ID";
        }


        //Login on Startup, se nenhum email estiver salvo
        if (!PlayerPrefs.HasKey("EMAIL"))
        {
            //Login to PlayFab, Request/ID = The Username o Mobile ID. CreateAccount = se cria a conta, se no estiver criada,
            var request = new LoginWithAndroidDeviceIDRequest { AndroidDeviceId = ReturnMobileID(), CreateAccount = true };
            //Login executa o LoginSuccess

            PlayFabClientAPI.LoginWithAndroidDeviceID(request, OnLoginMobileSuccess, OnLoginMobileFailure); //OnLoginMobileSuccess Executa a Função OnLoginMobileSuccess
        }
    }
    void OnLoginMobileSuccess(PlayFab.ClientModels.LoginResult result) //Result = result da variavel criada acima = LoginResult
    {
        Debug.Log("Congratulations, OnLoginMobileSuccess");
        // Shows the device identifier, the same value ReturnMobileID sends as the login ID.
        TextUserName.text = "User:" + SystemInfo.deviceUniqueIdentifier;
        GetStats();
      
    }
    void OnLoginMobileFailure(PlayFabError error)
    {
        Debug.Log(error.GenerateErrorReport());
    }
    public static string ReturnMobileID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    //A senha nao fica legivel no aparelho: guarda-se so o sal e o resumo PBKDF2 dela
    static string ResumoDaSenha(string senha)
    {
        // A salt size of 16 makes the class generate a random 16-byte salt; it runs 100000 SHA-256
        // iterations and takes 32 output bytes. The stored form is "salt:hash", 24 Base64
        // characters, a colon and then 44 more. Checking a password would need the same salt,
        // iteration count and algorithm.
        using (var pbkdf2 = new Rfc2898DeriveBytes(senha, 16, 100000, HashAlgorithmName.SHA256))
        {
            return System.Convert.ToBase64String(pbkdf2.Salt) + ":" + System.Convert.ToBase64String(pbkdf2.GetBytes(32));
        }
    }

    //LOGIN E ativa RERISTER--------
    void OnRegisterSuccess(PlayFab.ClientModels.RegisterPlayFabUserResult result)
    {
        Debug.Log("Congratulations, OnRegisterSuccess");
        PlayerPrefs.SetString("EMAIL", userEmail);
        PlayerPrefs.SetString("PASSWORD", ResumoDaSenha(userPassword));
      
    }
    void OnRegisterFailure(PlayFab.PlayFabError error)
    {
        Debug.Log(error.GenerateErrorReport());
    }


    //VINCULA A CONTA DE EMAIL, COM O ANDROID - adicionar um email a sua conta do android
    public void OnClickAddLogin()
    {
        // Attaches email, username and password to the account already logged in by device ID, so
        // it needs the login from Start first. A failure only logs, through OnRegisterFailure.
        var request = new AddUsernamePasswordRequest { Email = userEmail, Password = userPassword, Username = userName };
        PlayFabClientAPI.AddUsernamePassword(request,
            result => {
                OnAddLoginSuccess(result);
            },
            OnRegisterFailure);
    }
    void OnAddLoginSuccess(AddUsernamePasswordResult result)
    {
        Debug.Log("Congratulations, OnAddLoginSuccess");
        PlayerPrefs.SetString("EMAIL", userEmail);
        PlayerPrefs.SetString("PASSWORD", ResumoDaSenha(userPassword));
    }


    //UPATE VALUE - Fazer o Update de Status do player
    public void SetStats()
    {
        // Sends the absolute local coin count, not the change since the last upload.
        PlayFab.ClientModels.UpdatePlayerStatisticsRequest request = new PlayFab.ClientModels.UpdatePlayerStatisticsRequest
        {
            Statistics = new List<StatisticUpdate>
            {
                    new StatisticUpdate { StatisticName = "moedas", Value = moedas},
            }
        };

        PlayFabClientAPI.UpdatePlayerStatistics(request,
        result =>
        {
            // The label changes only after the server confirms the update.
            TextMoedas.text = moedas.ToString();
            Debug.Log("User statistics updated");

            print("set- moedas:" + moedas);
        },
        error =>
        {
            Debug.LogError(error.GenerateErrorReport());
        });
    }
    public void GetStats()
    {

        PlayFab.ClientModels.GetPlayerStatisticsRequest request = new PlayFab.ClientModels.GetPlayerStatisticsRequest();
        PlayFabClientAPI.GetPlayerStatistics(
            request,
            OnGetStats,
            error =>
            {
                Debug.LogError(error.GenerateErrorReport());
            }
            );
    }
    public void OnGetStats(PlayFab.ClientModels.GetPlayerStatisticsResult result)
    {
        Debug.Log("Received the following Statistics");
        // An account with no statistics still unlocks the grant, so its first upload is 0 + 100 =
        // 100.
        if (result.Statistics.Count == 0)
        {
            liberadoGanharMoedas = true;
            return;
        }


        foreach (var eachStat in result.Statistics)
        {
            Debug.Log("Statistics (" + eachStat.StatisticName + "): " + eachStat.Value);
            // Only "moedas" is applied; other statistics are just logged.
            switch (eachStat.StatisticName)
            {
                case "moedas":

                    moedas = eachStat.Value;
                    print("moedas:" + moedas);
                    TextMoedas.text = moedas.ToString();
                    // Example: loading 250 lets the next Update upload 350.
                    liberadoGanharMoedas = true;

                    break;

            }
        }
    }

}
