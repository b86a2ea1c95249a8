// The page's files name the namespace GarviMex.Core.Sculpture (using) but use none of its types;
// it is declared here, empty, so those usings resolve.
namespace GarviMex.Core.Sculpture
{
}
