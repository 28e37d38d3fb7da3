-- advAboUsu: the rate schedules of the gum charts (number and description); id is the identity.
CREATE TABLE [dbo].[tarifasperiodontograma] (
    [id] int IDENTITY(1,1) NOT NULL,
    [numtarifa] int NULL,
    [sdescripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_tarifasperiodontograma] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
