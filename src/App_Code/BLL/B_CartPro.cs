/*
 * Declares an empty class in the business layer with no members.
 */
using System;

namespace ZoomLa.BLL
{
    public class B_CartPro
    {
    }
}
