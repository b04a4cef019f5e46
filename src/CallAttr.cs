/*
 * Callback type that takes a list of attribute changes plus a result type, as EquipOneKeyFPort's
 * access calls it.
 */
using System.Collections.Generic;

public delegate void CallAttr(List<AttrChange> atts, int type);
