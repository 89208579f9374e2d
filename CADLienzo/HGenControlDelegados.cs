/*
 * Delegate for handlers that receive a single text message.
 */
namespace CADLienzo {
	public delegate void MensajeDel(string cadena);
}
