using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Models.Firmware;
using Connect.Models.REST.Points;
using Connect.Models.REST.Response;
using Connect.Models.TCP;

namespace Connect.Models.Tests;

public class ModelsTests
{
    [Fact]
    public void ControllerReplyIsParsedThroughTheEnvelope()
    {
        var reply = VersionResponse.Deserialize("""{"result":true,"cmd":"version","body":{"version":"1.4.2","buildTime":"Jan 02 2026"}}""");

        Assert.True(reply.Success);
        Assert.Equal("version", reply.Command);
        Assert.Equal("1.4.2", reply.Data.Version);
        Assert.Equal("Jan 02 2026", reply.Data.BuildTime);
    }

    [Fact]
    public void ReplyWithAnErrorMessageIsNotASuccess()
    {
        var reply = CmdResponse.Deserialize("""{"result":true,"cmd":"setTime","errors":{"message":"bad time"}}""");

        Assert.False(reply.Success);
        Assert.True(reply.HasErrors);
        Assert.Equal("bad time", reply.Errors.Message);
    }

    [Fact]
    public void ReplyWithNullErrorsIsASuccess()
    {
        var reply = CmdResponse.Deserialize("""{"result":true,"cmd":"setTime","errors":null}""");

        Assert.True(reply.Success);
        Assert.NotNull(reply.Errors);
    }

    [Fact]
    public void MalformedErrorBodyIsNormalisedIntoTheMessage()
    {
        var reply = CmdResponse.Deserialize("""{"result":false,"cmd":"addPoints","body":{invalid point}}""");

        Assert.False(reply.Success);
        Assert.Equal("invalid point", reply.Errors.Message);
    }

    [Fact]
    public void PointFactoryBuildsThePointClassOfEachType()
    {
        var points = PointFactory.CreatePointsFromWrappedJson("""
            {"result":true,"cmd":"getPoints","body":{"points":[
              {"type":"IDCDRIVER","pointId":1,"CRI":18,"CRO":19,"IN1":7},
              {"type":"READERPORT","pointId":18},
              {"type":"NOSUCHTYPE","pointId":99}]}}
            """);

        Assert.Equal(2, points.Count);
        var driver = Assert.IsType<DriverPoint>(points[0]);
        Assert.Equal(1, driver.PointId);
        Assert.Equal(18, driver.CRI);
        Assert.Equal(18, Assert.IsType<ReaderPoint>(points[1]).PointId);
    }

    [Fact]
    public void PlusDownloadHasA24ByteHeaderWithTheModbusCrc()
    {
        byte[] data = "123456789"u8.ToArray();
        var file = new DownloadFile(FileTypes.WebPage, "web/index.htm", data);

        byte[] sent = file.PrepareByteArray(isPlus: true);

        Assert.Equal(24 + data.Length, sent.Length);
        Assert.Equal((byte)FileTypes.WebPage, sent[0]);
        // CRC16/Modbus of "123456789" is 0x4B37, low byte first.
        Assert.Equal(0x37, sent[2]);
        Assert.Equal(0x4B, sent[3]);
        Assert.Equal("index.htm", System.Text.Encoding.ASCII.GetString(sent, 4, 9));
        Assert.Equal(data, sent[24..]);
        Assert.Equal(data, file.PrepareByteArray(isPlus: false));
    }

    [Fact]
    public void AScheduleWithoutADescriptionIsPaddedToTheFieldWidth()
    {
        string named = new UpdateScheduleRecord(Schedule.Never).FormatData();
        string blank = new UpdateScheduleRecord(new Schedule()).FormatData();

        Assert.Equal(named.Length, blank.Length);
        Assert.EndsWith(new string('0', 36), blank);
    }
}
