public class Params {

	//In the order of the tools window's buttons
	public enum Tool { HAND, SHOVEL, HAMMER, PICKAXE, SAW, HOE, SPEAR, BOW, SICKLE, MAGIC_STAFF }
}
