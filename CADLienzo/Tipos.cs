/*
 * Kinds of drawable objects and kinds of snap reference points.
 */
namespace CADLienzo {
	public enum TipoObjetoGrafico {
		PUNTO = 0,
		LINEA = 1,
		RECTANGULO = 2,
		CIRCULO = 3,
		ARCO = 4
	}
	public enum TipoReferencia {
		EXTREMO = 0,
		PUNTOMEDIO = 1,
		CENTRO = 2,
		INTERSECCION = 3,
		ANGULOCIRCULO = 4
	}
}
