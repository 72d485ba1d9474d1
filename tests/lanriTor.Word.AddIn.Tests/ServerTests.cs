using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace lanriTor.Word.AddIn.Tests
{
    /// <summary>
    /// The add-in's calls to its servers (the server stand-in), made as its ribbon and forms make them.
    /// </summary>
    [Collection("Server")]
    public class ServerTests : IDisposable
    {
        public void Dispose() => ServerFixture.Reset();

        private static BaseQueryResponse<IndigoInfoReturnDto> Probe() =>
            HttpClientHelper.GetURL(CommonConfig.DRAW_API + "/indigo/info", SaveLoginInfo.GetHeaderInfo())
                .QueryResponse<BaseQueryResponse<IndigoInfoReturnDto>>();

        [Fact]
        public void Login_probe_answers_no_token_before_login_and_success_after()
        {
            ServerFixture.Reset();
            Assert.Equal("4011", Probe().ReponseCode);

            Assert.True(ServerFixture.Login());
            var info = Probe();
            Assert.Equal("100", info.ReponseCode);
            Assert.True(info.IsSuc);
        }

        [Fact]
        public void Image2Molfile_reads_the_structure_of_a_picture()
        {
            ServerFixture.Login();
            var image = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "caffeine.png");
            var result = HttpClientHelper.PostUrlFormData<Image2MolfileResponseDto>(
                CommonConfig.DRAW_API + "/imago/Image2Molfile", image, SaveLoginInfo.GetHeaderInfo());
            var molfile = result.response.Molfile;
            // caffeine: 14 atoms, 15 bonds
            Assert.StartsWith(" 14 15", molfile.Split('\n')[3]);
            Assert.Contains("M  END", molfile);
        }

        [Fact]
        public async Task Cms_search_counts_all_then_pages_and_filters_by_code()
        {
            ServerFixture.Login();
            var url = CommonConfig.CMS_API + "/V1/Compound/GetCompounds";
            var request = new CmsRequsetDto { Page = new Page { PageIndex = 2, PageSize = 5 } };
            var page = HttpClientHelper.Post(url, request.ToJson(), SaveLoginInfo.GetHeaderInfo()).QueryResponse<BaseQueryResponse<CMSReturnDto>>();
            Assert.Equal(12, page.Total);
            Assert.Equal(new[] { "C0006", "C0007", "C0008", "C0009", "C0010" }, page.Rows.ConvertAll(r => r.Code));
            Assert.NotNull(await ImageHelper.ConvertUrlToImageAsync(page.Rows[0].ImagePath));

            request = new CmsRequsetDto { Code = "C001" };
            page = HttpClientHelper.Post(url, request.ToJson(), SaveLoginInfo.GetHeaderInfo()).QueryResponse<BaseQueryResponse<CMSReturnDto>>();
            Assert.Equal(new[] { "C0010", "C0011", "C0012" }, page.Rows.ConvertAll(r => r.Code));
            Assert.Equal(3, page.Total);
        }

        [Fact]
        public void Eln_page_counts_all_then_pages_and_filters_by_text()
        {
            ServerFixture.Login();
            var url = CommonConfig.ELN_API + "/DrawExperiment/Page";
            var request = new ElnRequsetDto { pageIndex = 3, pageSize = 5 };
            var page = HttpClientHelper.Post(url, request.ToJson(), SaveLoginInfo.GetHeaderInfo()).QueryResponse<BaseQueryResponse<ELNReturnDto>>();
            Assert.Equal(12, page.Total);
            Assert.Equal(new[] { "NB2024-0011", "NB2024-0012" }, page.Rows.ConvertAll(r => r.serialNumber));
            Assert.Contains("M  END", page.Rows[0].molfile);
            Assert.NotNull(page.Rows[0].imagePath);

            request = new ElnRequsetDto { text = "analgesics", pageSize = 2 };
            page = HttpClientHelper.Post(url, request.ToJson(), SaveLoginInfo.GetHeaderInfo()).QueryResponse<BaseQueryResponse<ELNReturnDto>>();
            Assert.Equal(4, page.Total);
            Assert.Equal(new[] { "NB2024-0001", "NB2024-0003" }, page.Rows.ConvertAll(r => r.serialNumber));
        }
    }
}
