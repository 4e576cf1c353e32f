/*
 * Connects the Sketchbook communication layer to an in-process MarkinBoxMachine before any command
 * is sent. It builds a horizontal text field from the first argument and a rectangle, turns each
 * into its constant form, and prints whether each validates, lies inside the canvas and collides
 * with the other. It then sends both fields for marking, saves them with a file map as SD card
 * file 0, loads that file and prints each field read back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.CollisionUtil;
using VellaTro.MarkinBox.Sketchbook.Communication;
using VellaTro.MarkinBox.Sketchbook.Drivers;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace SketchbookExample
{
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            // With no text to mark, the program exits with 2 and sends nothing.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: SketchbookExample <text>");
                return 2;
            }
            // The stand-in machine plays the app's link to the marking machine.
            CommunicationClientManager.Instance.Connect(new MarkinBoxMachine.MarkinBoxMachine());

            var textField = HorizontalText.Mutable.Create();
            textField.Parameter.Text = args[0];
            textField.Parameter.X = 10;
            textField.Parameter.Y = 10;
            textField.Parameter.Height = 5;
            textField.Parameter.Aspect = 100;
            textField.Parameter.Pitch = 5;
            var text = textField.ToConstant();

            var rectangleField = Rectangle.Mutable.Create();
            rectangleField.Parameter.X = 10;
            rectangleField.Parameter.Y = 40;
            rectangleField.Parameter.Height = 20;
            rectangleField.Parameter.Aspect = 150;
            var rectangle = rectangleField.ToConstant();

            Console.WriteLine($"text: valid {text.Validate().IsValid}, inside the canvas {Validators.IsRectangleInCanvas(text.BaseParameter.Bounds)}");
            Console.WriteLine($"rectangle: valid {rectangle.Validate().IsValid}, inside the canvas {Validators.IsRectangleInCanvas(rectangle.BaseParameter.Bounds)}");
            var collisions = new VisitorOfFieldCollisionFactory();
            var collide = text.Accept(collisions, (Nil)null).Intersects(rectangle.Accept(collisions, (Nil)null));
            Console.WriteLine($"they collide: {collide}");

            var fields = new List<MBData> { text.ToSerializable(), rectangle.ToSerializable() };
            // The && means StartMarking is sent only when SetUpMarking reports true. The pause
            // callback does nothing here.
            var marked = await CommandExecuter.SetUpMarking(fields, false) && await CommandExecuter.StartMarking(paused => { });
            Console.WriteLine($"marked: {marked}");

            // The field data and the map entry holding fields.Count are written before
            // LoadFileFromSdCard(0), so the load finds file 0 filled.
            await CommandExecuter.SaveFileToSdCard(0, fields);
            await CommandExecuter.SaveFileMapToSdCard(0, fields.Count);
            await CommandExecuter.LoadFileFromSdCard(0);
            foreach (var data in await CommandExecuter.ReadCurrentFile())
            {
                // The raw Type value is cast to FieldType so the enum name is printed rather than
                // a number.
                Console.WriteLine($"read back: {(FieldType)data.Type}, text \"{data.Text}\", X {data.X}, Y {data.Y}");
            }
            return 0;
        }
    }
}
