using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Enthält alle nutzerabhängigen Daten (z.B. Einstellungen).<BR>
/// <BR>
/// Zugriff:<BR>
///   <B>Client</B><BR>
///     Über PodController: PodCtrl.Get.UserData
/// </summary>
public class PodUserData : object
{
    /// <summary>
    /// Aktuelle Sprache
    /// </summary>
    public Language language;
    /// <summary>
    /// Aktuelle ID des geladenen Mini-Games
    /// </summary>
    public int       gameID;

    /// <summary>
    /// Nutzername
    /// </summary>
    /// <remarks>Erst durch Mustang gesetzt (via MasterServer)</remarks>
    public string   nickname = "DefaultUser";

    /// <summary>
    /// Aktuelle Grafikqualität
    /// </summary>
    public QualityLevel quality = QualitySettings.currentLevel;
    /// <summary>
    /// Auflösung: Breite
    /// </summary>
    public int          screenWidth = 1024;
    /// <summary>
    /// Auflösung: Höhe
    /// </summary>
    public int          screenHeight = 768;
    /// <summary>
    /// Bildschirm-Wiederholrate in Hz
    /// </summary>
    public int          screenRefreshRate = 60;
    /// <summary>
    /// Fenster- oder Vollbildmodus
    /// </summary>
    public bool         fullscreen = Screen.fullScreen;
    	
    /// <summary>
    /// Lautstärke der Geräusche (0-100)
    /// </summary>
    public int soundVolume = 100;
    /// <summary>
    /// Lautstärke der Musik (0-100)
    /// </summary>
    public int musicVolume = 50;

    /// <summary>
    /// Letzter geladener Spiellevel.<BR>
    /// Wird verwendet, wenn in den Spielmenüs "Back" gedrückt wird.
    /// </summary>
    public string level  = "NoNo";
    /// <summary>
    /// Soll direkt eine Verbindung zum Level-Server aufgebaut werden, wenn
    /// ein Spiellevel geladen wurde (wenn false, dann wird bis zur Betätigung
    /// eines Menübuttons gewartet)<BR>
    /// Das Verhalten des Spiels ist davon abhängig, ob es über Direct ausgeführt
    /// wird oder nicht.
    /// </summary>
    public bool         autoConnect = true;

    // masterServer
    /// <summary>
    /// MasterServer: Statistikdaten (xml)
    /// </summary>
    /// <seealso cref="package.MasterServer.GameStatistics"/>
    /// <seealso cref="MasterServer.GetStatistics"/>
    public string   stats          = ""          ;

    /// <summary>
    /// MasterServer: IP-Adresse des MasterServers
    /// </summary>
    public string   masterServerIP = "203.0.113.10";
    /// <summary>
    /// MasterServer: IP-Adresse des FacilitatorServers
    /// </summary>
    public string   facilitatorServerIP =	"203.0.113.10";
    /// <summary>
    /// MasterServer: IP-Adresse des ConnectionServers
    /// </summary>
    public string   connectionTesterServerIP =	"203.0.113.10";

    /// <summary>
    /// MasterServer: Port des MasterServers
    /// </summary>
    public int      masterServerPort          = 12345;
    /// <summary>
    /// MasterServer: Port des FacilitatorServers
    /// </summary>
    public int      facilitatorServerPort =	50000;
    /// <summary>
    /// MasterServer: Port des ConnectionServers
    /// </summary>
    public int      connectionTesterServerPort =	50000;
}
