/*
 * Declares an empty public class with no members in the LoveDAL namespace.
 */
using System.Data.SqlClient;
using Models;


namespace LoveDAL
{
    public class Placeholder
    {
    }
}
