// Stand-in for the Prime31 plug-ins: the base class of their event managers (EtceteraManager derives from it and adds nothing).
using UnityEngine;

namespace Prime31
{
    public class AbstractManager : MonoBehaviour
    {
    }
}
