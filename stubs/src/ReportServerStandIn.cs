// Stand-in for the Crystal report server (CrystalReportUrl; none runs here): the program maps it
// at /report. It answers a posted report request with a one-page PDF that lists the request
// (report, area, selection, user, language) instead of rendering the report file.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace Stubs
{
    public static class ReportServerStandIn
    {
        public static IEndpointConventionBuilder MapReportServerStandIn(this IEndpointRouteBuilder endpoints, string pattern)
            => endpoints.MapPost(pattern, async context =>
            {
                using var request = await JsonDocument.ParseAsync(context.Request.Body);
                var lines = new List<string>();
                foreach (var property in request.RootElement.EnumerateObject())
                    if (property.Value.ValueKind == JsonValueKind.Object)
                        foreach (var inner in property.Value.EnumerateObject())
                            lines.Add($"{inner.Name}: {inner.Value}");
                    else
                        lines.Add($"{property.Name}: {property.Value}");
                context.Response.ContentType = "application/pdf";
                await context.Response.Body.WriteAsync(Pdf(lines));
            });

        private static byte[] Pdf(List<string> lines)
        {
            var text = new StringBuilder("BT /F1 11 Tf 50 800 Td 14 TL");
            foreach (var line in lines)
                text.Append(" (").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*");
            text.Append(" ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {Encoding.ASCII.GetByteCount(text.ToString())} >>\nstream\n{text}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            var pdf = new MemoryStream();
            var offsets = new List<long>();
            void Write(string s) { var bytes = Encoding.ASCII.GetBytes(s); pdf.Write(bytes, 0, bytes.Length); }
            Write("%PDF-1.4\n");
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Position);
                Write($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            long xref = pdf.Position;
            Write($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                Write($"{offset:D10} 00000 n \n");
            Write($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return pdf.ToArray();
        }
    }
}
