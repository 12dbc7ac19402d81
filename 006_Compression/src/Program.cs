using SwanCSharp;

namespace Compression
{
    class Program
    {
        static void Main(string[] args)
        {
            //ESCRIBE AQUÍ LA RUTA EN DONDE SE ENCUENTRAN LOS DOS ARCHIVOS A COMPRIMIR.
            string path1 = @"C:\Test\File1.txt";
            string path2 = @"C:\Test\File2.txt"; //AGREGA O QUITA LAS VARIABLES DEPENDIENDO DE CUANTOS ARCHIVOS VAS A COMPRIMIR.
            string[] paths = { path1, path2 };
            bool comprimido = Files.Zip(@"C:\Zip\Prueba.zip", paths); //AQUÍ LLAMAMOS LA FUNCIÓN DE ZIP PARA COMPRIMIR LOS ARCHIVOS.
            // Unzip reads the archive written just above, so it must stay after Zip; both results
            // are stored but never checked, so a failed Zip still attempts extraction.
            bool descomprimido = Files.UnZip(@"C:\Zip\Prueba.zip", @"C:\Unzip"); //AQUÍ LLAMAMOS LA FUNCIÓN DE UNZIP PARA DESCOMPRIMIR LOS ARCHIVOS.
        }
    }
}
