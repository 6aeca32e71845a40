/*
 * Handles a create-or-join game menu button. The n and u keys send preset values to
 * MandarDatoArena and message Objeto at once. A touch that begins on this GUITexture swaps the
 * Activar and Desactivar panels, or checks the typed password and forwards it. Status text goes to
 * Aviso, which is then sent "Tempo".
 */
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class BotonGUIMenu : MonoBehaviour {

	public GameObject Objeto;

	/// <summary>
	/// Each flag picks one button role, and more than one may be set on the same object.
	/// </summary>
	public bool CrearJuegoOk;
	public bool UnirseJuegoOk;

	public bool CrearJuego;
	public bool UnirseJuego;

	public bool Cancelar;
	public bool Aceptar;

	public GameObject Activar;
	public GameObject Desactivar;

	private string Nombre = string.Empty;
	private string Pass = string.Empty;

	public Text TextoNombre;
	public Text TextoPass;

	public GameObject Aviso;

	public virtual void  Update () {
		

		// The keyboard paths skip all length checks and the Aviso messages.
		if(Input.GetKeyUp("n")){
			MandarDatoArena.Password = "9090";
			Objeto.SendMessage("Crear");
			
		}
		if(Input.GetKeyUp("u")){
			MandarDatoArena.NombreJuego = "10620056";
			MandarDatoArena.Password = "9090";
			Objeto.SendMessage("Unirse");
		}

		if(Input.touchCount > 0) {
			for (var i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch(i);
					if(touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)){
						// Cancel, create and join all do the same panel swap, showing Activar and
						// hiding Desactivar.
						if(Cancelar == true){
							Activar.SetActive(true);
							Desactivar.SetActive(false);
						}
						if(CrearJuego){
							Activar.SetActive(true);
							Desactivar.SetActive(false);
						}
						if(UnirseJuego){
							Activar.SetActive(true);
							Desactivar.SetActive(false);
						}

						if(CrearJuegoOk) {
							Pass = TextoPass.text;

							// The password is accepted at 3 to 10 characters. With 11 characters
							// only "too long" is shown, and with 2 only "too short". Nothing is
							// sent in either case.
							if(Pass.Length > 10){
							Aviso.GetComponent<GUIText>().text = "The Password is too long";
							Aviso.SendMessage("Tempo");}
							if(Pass.Length < 3){
							Aviso.GetComponent<GUIText>().text = "The Password is too short";
							Aviso.SendMessage("Tempo");}

							if(Pass.Length >= 3 && Pass.Length < 11){
							Aviso.GetComponent<GUIText>().text = "Loading...";
							Aviso.SendMessage("Tempo");
							MandarDatoArena.Password = Pass;
							Objeto.SendMessage("Crear");
						}}
						// The game name is forwarded without any check; only the password length
						// gates Unirse.
						if(UnirseJuegoOk) {
							Nombre = TextoNombre.text;
							Pass = TextoPass.text;

							if(Pass.Length > 10){
							Aviso.GetComponent<GUIText>().text = "The Password is too long";
							Aviso.SendMessage("Tempo");}
							if(Pass.Length < 3){
							Aviso.GetComponent<GUIText>().text = "The Password is too short";
							Aviso.SendMessage("Tempo");}

							if(Pass.Length >= 3 && Pass.Length < 11){
							Aviso.GetComponent<GUIText>().text = "Loading...";
							Aviso.SendMessage("Tempo");
							MandarDatoArena.NombreJuego = Nombre;
							MandarDatoArena.Password = Pass;
							Objeto.SendMessage("Unirse");
						}}
				}
			}
		}
	}
	
	public virtual void  Main () {
		
	}
	
}
