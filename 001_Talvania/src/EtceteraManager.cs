/*
 * Declares a manager type that extends AbstractManager without adding any members.
 */
using Prime31;


public class EtceteraManager : AbstractManager
{
	

}
